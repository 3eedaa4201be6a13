/*
 * Starts the game from the scene: on Start it initialises the managers and the main window in a
 * fixed order, registers the quit message to close the application, then starts the battle.
 */
using UnityEngine;

/// <summary>
/// The game's start: initialises every manager, then starts the battle.
/// </summary>
public class GameMgr : MonoBehaviour
{
    void Start()
    {
        // Must come before MainWindow.Init, which builds one row per entry of the upgrade list
        // loaded here.
        Singleton<UpGradeMgr>.Instance.Init();
        Singleton<LaunchNodeMgr>.Instance.Init();
        SingletonMonoBehavior<MissileMgr>.Instance.Init();
        SingletonMonoBehavior<StarMgr>.Instance.Init();
        Singleton<CurrencyMgr>.Instance.Init();
        Singleton<ScoreMgr>.Instance.Init();
        Singleton<PlayerMgr>.Instance.Init();
        Singleton<BattleMgr>.Instance.Init();
        SingletonMonoBehavior<PlayerCtrl>.Instance.Init();
        BaseWindowWrapper<MainWindow>.Instance.Init();
        Send.RegisterMsg(SendType.QuitGame, QuitGame);
        Singleton<BattleMgr>.Instance.StartBattle();
    }

    void QuitGame(params object[] objs)
    {
        Application.Quit();
    }
}
