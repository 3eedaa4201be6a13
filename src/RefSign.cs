/// <summary>
/// One sign-in day.
/// </summary>
public class RefSign
{
	public int Day;
}
