/// <summary>
/// Names a player's animation; None, listed first, is the default value.
/// </summary>
public enum PlayerAnimations
{
	None, Run, Jump, Roll, DeadOne, DeadTwo, Hit, LeftStep, RightStep, Kick
}
