/// <summary>
/// Two repeat modes, loop and pingPong, numbered 0 and 1 by declaration order.
/// </summary>
public enum LoopType 
{
	loop,
	pingPong
}
