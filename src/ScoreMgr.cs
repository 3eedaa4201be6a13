/*
 * Holds the current score and the saved best score, and broadcasts a message whenever either is
 * set; Init loads the best score from local save.
 */
using UnityEngine;

public class ScoreMgr : Singleton<ScoreMgr>
{
    int m_score;
    public int Score
    {
        get { return m_score; }
        set
        {
            // The message carries the change and the new total; for example, setting a score of 40
            // to 55 sends 15 and 55.
            int val = value - m_score;
            m_score = value;
            Send.SendMsg(SendType.ScoreChange, val, m_score);
        }
    }

    int m_bestScore;
    public int BestScore
    {
        get { return m_bestScore; }
        set
        {
            // The value is stored, saved and announced as given, with no comparison to the current
            // best.
            m_bestScore = value;
            LocalSave.SetInt(TaskType.BestScore, value);
            Send.SendMsg(SendType.TaskValueChange, TaskType.BestScore);
        }
    }

    public void Init()
    {
        m_bestScore = LocalSave.GetInt(TaskType.BestScore, 0);
    }

    public void Clear()
    {

    }
}
