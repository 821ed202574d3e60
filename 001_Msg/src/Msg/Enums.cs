/*
 * Declares protobuf-serialized enums for fight mode, a role's scene state and sell side. Each
 * ProtoEnum Name and Value match the C# member, so renumbering a member changes what goes over the
 * wire.
 */
namespace Msg
{
	/// <summary>
	/// No member of these enums is 0, so a default-initialized value matches no named member.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "FightMode")]
	public enum FightMode
	{
		[ProtoBuf.ProtoEnum(Name = "PVP", Value = 1)]
		PVP = 1,
		[ProtoBuf.ProtoEnum(Name = "PVE", Value = 2)]
		PVE = 2,
		[ProtoBuf.ProtoEnum(Name = "AUTO", Value = 3)]
		AUTO = 3,
		[ProtoBuf.ProtoEnum(Name = "PVP_MATCH", Value = 4)]
		PVP_MATCH = 4,
		[ProtoBuf.ProtoEnum(Name = "TEAM", Value = 5)]
		TEAM = 5,
	}

	[ProtoBuf.ProtoContract(Name = "SceneRoleState")]
	public enum SceneRoleState
	{
		[ProtoBuf.ProtoEnum(Name = "FIGHT", Value = 1)]
		FIGHT = 1,
		[ProtoBuf.ProtoEnum(Name = "SCENE", Value = 2)]
		SCENE = 2,
		[ProtoBuf.ProtoEnum(Name = "AUDIENCE", Value = 3)]
		AUDIENCE = 3,
		[ProtoBuf.ProtoEnum(Name = "DUPLICATE", Value = 4)]
		DUPLICATE = 4,
		[ProtoBuf.ProtoEnum(Name = "DEMISE", Value = 5)]
		DEMISE = 5,
		[ProtoBuf.ProtoEnum(Name = "LEAVE", Value = 6)]
		LEAVE = 6,
	}

	[ProtoBuf.ProtoContract(Name = "SellSide")]
	public enum SellSide
	{
		[ProtoBuf.ProtoEnum(Name = "SELF", Value = 1)]
		SELF = 1,
		[ProtoBuf.ProtoEnum(Name = "ENEMY", Value = 2)]
		ENEMY = 2,
	}
}
