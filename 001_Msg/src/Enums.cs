/// <summary>
/// Declares the client's plain enumerations: layout and hex-grid orientation, asset and cache
/// kinds, battle cards and inputs, chat channels, gesture and finger phases, UI windows and
/// parents, music cues, maps and settings. Every value is explicit, and all but ChatRoomChannel and
/// MusicEnum start at 0. UiTalkenum lists the chat channels in ChatRoomChannel's order but one
/// lower, so army is 1 where ARMY is 2. GestureRecognitionState.Recognized equals Ended (4) and
/// UIType.none equals fullScreen (0), so neither pair can be told apart by value. DirectionType
/// numbers a 3×3 grid row by row, from LEFT_UP 0 to RIGHT_DOWN 8, with OTHER 9 outside it.
/// </summary>
public enum Arrangement
{
	Horizontal = 0,
	Vertical = 1,
}

public enum AssetType
{
	UI = 0,
	MountScene = 1,
	Music = 2,
	Table = 3,
	Scene = 4,
	Effect = 5,
	LoadingBG = 6,
	AssetBundle = 7,
}

public enum BattleCardType
{
	NormalCard = 0,
	VipCard = 1,
	All = 2,
}

public enum BattleOPT
{
	None = 0,
	Move = 1,
	Skill = 2,
}

public enum CacheType
{
	Scene = 0,
	Always = 1,
	NotCache = 2,
}

public enum CalculateType
{
	NeverStop = 0,
	StopWhenDisable = 1,
}

public enum ChatRoomChannel
{
	WORLD = 1,
	ARMY = 2,
	Personal = 3,
	TEAM = 4,
}

public enum ContinuousGesturePhase
{
	None = 0,
	Started = 1,
	Updated = 2,
	Ended = 3,
}

public enum DirectionType
{
	LEFT_UP = 0,
	UP = 1,
	RIGHT_UP = 2,
	LEFT = 3,
	CENTER = 4,
	RIGHT = 5,
	LEFT_DOWN = 6,
	DOWN = 7,
	RIGHT_DOWN = 8,
	OTHER = 9,
}

public enum DistanceUnit
{
	Pixels = 0,
	Inches = 1,
	Centimeters = 2,
}

public enum FingerHoverPhase
{
	None = 0,
	Enter = 1,
	Exit = 2,
}

public enum FingerMotionPhase
{
	None = 0,
	Started = 1,
	Updated = 2,
	Ended = 3,
}

public enum FriendToggle_Enum
{
	MyFriend = 0,
	AddFriend = 1,
	ApplyFriend = 2,
	BlockFriend = 3,
}

public enum GameSettingEnum
{
	MusicBG = 0,
	GameSound = 1,
	ShowOtherPlayers = 2,
	FixedCamera = 3,
}

public enum GestureRecognitionState
{
	Ready = 0,
	Started = 1,
	InProgress = 2,
	Failed = 3,
	Ended = 4,
	Recognized = Ended,
	FailAndRetry = 5,
}

public enum GestureResetMode
{
	Default = 0,
	NextFrame = 1,
	EndOfTouchSequence = 2,
}

public enum GroupPersonState
{
	Gameing = 0,
	Leaving = 1,
}

public enum Guide_Type_Enum
{
	Finger__Click = 0,
	Finger_Move = 1,
	Finger_Move_Team = 2,
	Story_Finger = 3,
	Main_StoryButtonFinger = 4,
}

public enum HMDataProviderEnum
{
	None = 0,
	VisibleFalse = 1,
	VisibleTrue = 2,
	Disable = 3,
	Enable = 4,
}

public enum HeroCompoundOrginEnum
{
	UI_bag = 0,
	GuideReward = 1,
	UIStory = 2,
	None = 3,
}

public enum HexLayout
{
	Odd_r_Horizontal = 0,
	Even_r_Horizontal = 1,
	Odd_q_Vertical = 2,
	Even_q_Vertical = 3,
}

public enum HookCollisionType
{
	OnCollisionEnter = 0,
	OnCollisionExit = 1,
	OnCollisionStay = 2,
	OnTriggerEnter = 3,
	OnTriggerExit = 4,
	OnTriggerStay = 5,
}

public enum HookType
{
	Start = 0,
	Reset = 1,
	OnDisable = 2,
	OnEnable = 3,
	OnDistory = 4,
}

public enum LanguageEnum
{
	None = 0,
	SimplifiedChinese = 1,
	TraditionalChinese = 2,
	English = 3,
}

public enum MusicEnum
{
	OpenUi = 1,
	CloseUi = 2,
	BattleEnd = 3,
	PlayerRun = 4,
	UseOpen = 5,
	ToggleClick = 6,
	EquipOpen = 7,
	EquipStrenth = 8,
	EquipForg = 9,
	EquipSucc = 10,
	GemInlay = 11,
	GemUnLoad = 12,
	GemUpgrade = 13,
	GemBreak = 14,
	RuneInlay = 15,
	RuneUnload = 16,
	RuneCompound = 17,
	HeroRecuit = 18,
	HeroRise = 19,
	GetItem = 20,
	GetCurreny = 21,
	TeamInArrary = 22,
	ArmyDonate = 23,
	ArmyHelp = 24,
	ArmyRed = 25,
	RoleLevelUp = 26,
	IntroduceReward = 27,
	BattleIniEffect = 28,
	BattleStartEffect = 29,
	FightWin = 30,
	FightLose = 31,
	StarPop = 32,
}

public enum RechargeType
{
	Month = 0,
	Life = 1,
}

public enum RenderTextureType
{
	None = 0,
	GuideSystem = 1,
	GuideReward = 2,
	Team = 3,
	Story = 4,
	StoryPupInfo = 5,
	BattleField = 6,
	PlotTalking = 7,
}

public enum RewardEnum
{
	Arena = 0,
	Ladder = 1,
	CampPerson = 2,
	CampArmy = 3,
	Power = 4,
}

public enum ThreeDType
{
	Fight = 0,
	ThreeD = 1,
}

public enum TwistMethod
{
	Standard = 0,
	Pivot = 1,
}

public enum UICanvasType
{
	Overlay = 0,
	EffectCanvas = 1,
}

public enum UIOpenWayTypeEnum
{
	FullScreen = 0,
	Pop = 1,
}

public enum UIParentEnum
{
	BaseCanvas = 0,
	BaseCameraCanvas = 1,
	Root = 2,
}

public enum UIState
{
	Opening = 0,
	Closed = 1,
}

public enum UIType
{
	none = 0,
	fullScreen = 0,
	popUP = 1,
	other = 2,
}

public enum UI_Enum_Task_Achievement_task_Enum
{
	Hero = 0,
	Equip = 1,
	Fight = 2,
}

public enum UI_FunctionOpenWord
{
	Activity = 0,
	Arena = 1,
	ArmyBattle = 2,
	Bag = 3,
	Bang = 4,
	BattleHall = 5,
	CampBattle = 6,
	Decompose = 7,
	Equip = 8,
	EquipForge = 9,
	EquipInlay = 10,
	EquipStrengthen = 11,
	EquipSuccinct = 12,
	Friend = 13,
	GemThomas = 14,
	Group = 15,
	Guide = 16,
	HandBattle = 17,
	Hero = 18,
	HeroRising = 19,
	HeroRune = 20,
	HeroSkill = 21,
	HeroUpgrade = 22,
	Ladder = 23,
	Rank = 24,
	Recruit = 25,
	SecretField = 26,
	Shop = 27,
	SpeedUp = 28,
	Story = 29,
	StoryBox = 30,
	StorySweep = 31,
	Task = 32,
	Team = 33,
	Teamposition = 34,
	Trial = 35,
	Vip = 36,
	WelfareHall = 37,
	WorldMap = 38,
}

public enum UiMapEnum
{
	Snow = 0,
	Desert = 1,
	FogForest = 2,
	MoonLight = 3,
	BattleField = 4,
	Cemetery = 5,
	KaisaCity = 6,
	Deadzone = 7,
	Human = 8,
	Orc = 9,
	None = 10,
}

public enum UiTalkenum
{
	world = 0,
	army = 1,
	Personal = 2,
	team = 3,
	None = 4,
}

public enum VIPPanel_Enum
{
	None = 0,
	Diamond = 1,
	Glod = 2,
}

public enum WWWExistType
{
	NotExist = 0,
	AlwaysExist = 1,
	ExistTime = 2,
}

public enum uitaskMain_enum
{
	MainTask = 0,
	perday = 1,
	achievement = 2,
}
