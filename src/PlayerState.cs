/// <summary>
/// A power-up slot's state. A free slot is Ordinary; it is also read as None and as Normal, which
/// name the same value.
/// </summary>
public enum PlayerState
{
	Ordinary, Invincible, Magnetron, Sprinter, CoinDoubler, DoubleScorer,
	None = Ordinary,
	Normal = Ordinary
}
