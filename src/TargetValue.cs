/// <summary>
/// One goal of a level; it stays open while Total - Rest is positive.
/// </summary>
public class TargetValue {
	public int Total;
	public int Rest;
}
