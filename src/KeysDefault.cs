using System.ComponentModel;

/// <summary>
/// The player's actions, each with its default key as the description. Mech_Gun maps them in this
/// order and reads each weapon slot's key by its value.
/// </summary>
public enum KeysDefault {
	[Description("A")] MoveLeft,
	[Description("D")] MoveRight,
	[Description("W")] MoveUp,
	[Description("S")] MoveDown,
	[Description("J")] Fire,
	[Description("F")] Grenade,
	[Description("R")] Reload,
	[Description("Alpha1")] ChangeSMG,
	[Description("Alpha2")] ChangePistol,
	[Description("Alpha3")] ChangeKnife,
	[Description("Alpha4")] ChangeElectric,
	[Description("Alpha5")] ChangeGas,
	[Description("K")] Melee
}
