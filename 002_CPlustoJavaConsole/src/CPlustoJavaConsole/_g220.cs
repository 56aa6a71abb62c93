/// <summary>
/// Names the bracket kinds that _g222._g229 searches for: round, square, curly and angle.
/// </summary>
internal enum _g220
{
	Round,
	Square,
	Curly,
	Angle
}
