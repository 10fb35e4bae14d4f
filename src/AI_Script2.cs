/// <summary>
/// AI_Script under the name that the race scene looks up.
/// </summary>
public class AI_Script2 : AI_Script 
{
}
