namespace DataBaseSpace
{
	/// <summary>
	/// Starts at 1. All = 21 marks every currency.
	/// </summary>
	public enum CurrencyEnum
	{
		Diamond = 1,
		Gold = 2,
		Sliver = 3,
		Strength = 4,
		GemExp = 5,
		SkillExp = 6,
		snowseal = 7,
		desertseal = 8,
		forestseal = 9,
		canyonseal = 10,
		battleseal = 11,
		deathseal = 12,
		kaiserseal = 13,
		tombseal = 14,
		GemBrilliant = 15,
		LaddyHonor = 16,
		ArenaHonor = 17,
		ArmyHonor = 18,
		PlayerExp = 19,
		HeroExp = 20,
		All = 21,
	}

	public enum StoryFingerStateEnum
	{
		None = 0,
		Battle = 1,
		TaskBox = 2,
		TaskNode = 3,
		TaskStory = 4,
		JumpUi = 5,
		Guide = 6,
	}

	/// <summary>
	/// Guild post (ArmyMemeberData.Position, an id of the Army_Offical table). A member's post is
	/// compared with the posts the table requires, so the plain member has the lowest; the table's
	/// ids count from 1 like the other ids here.
	/// </summary>
	public enum LegionPosition
	{
		Normal = 1,
	}
}
