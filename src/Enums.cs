/// <summary>
/// Enumerations shared across the game: tab kinds, upgrade row states and button kinds, boost
/// states and kinds, launcher sides, pooled object kinds, collect multipliers, task, sign-in,
/// window and open-animation kinds.
/// </summary>
public enum TagBtnType { None, Speed, Assist, Grade, Setting }

public enum UpGradeState { Lock, UnLock, Max, LevelNot }

public enum BtnType { Speed, Coin, Circle, Touch, OffLine, Skin, Vibrate, Sound, Rank, Rate, More }

public enum SpeedSate { UnSpeed, Speed, Coin }

public enum SpeedType { twice, thrice }

public enum LaunchNodeType { up, bttom, left, right }

public enum ObjectType { Missile, Enemy, ExplosionEffect }

public enum CollectType { Double, Thrice }

public enum TaskType { GameTimes, BestScore }

public enum SignState { Signed, CanSign, SignLock }

public enum WindowType { Main }

public enum OpenAnimType { None }
