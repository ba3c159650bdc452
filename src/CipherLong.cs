/// <summary>
/// Applies CipherInt's steps to 64-bit values through the long rotate overloads; the positive int
/// XOR masks widen with zero upper bits, so each XOR flips only low bits.
/// </summary>
public class CipherLong
{
    public static long encryption(long input)
    {
        long test;

        test = StaticTools.rotateleft(input, 6);
        test = test ^ 0x15FA90BE;
        test = StaticTools.rotateright(test, 9);
        test = test ^ 0x478C019A;

        return test;
    }

    public static long decyption(long input)
    {
        long test;

        test = input ^ 0x478C019A;
        test = StaticTools.rotateleft(test, 9);
        test = test ^ 0x15FA90BE;
        test = StaticTools.rotateright(test, 6);

        return test;
    }
}
