/*
 * Reversible int transform: encryption rotates left 6 bits, XORs, rotates right 9 bits and XORs
 * again. decyption undoes each step in reverse order, so decyption(encryption(x)) gives back x.
 */
using UnityEngine;


public class CipherInt : MonoBehaviour {

    public static int encryption(int input)
    {
        int test;

        test = StaticTools.rotateleft(input, 6);
        test = test ^ 0x15FA90BE;
        test = StaticTools.rotateright(test, 9);
        test = test ^ 0x478C019A;

        return test;
    }

    public static int decyption(int input)
    {
        int test;

        test = input ^ 0x478C019A;
        test = StaticTools.rotateleft(test, 9);
        test = test ^ 0x15FA90BE;
        test = StaticTools.rotateright(test, 6);

        return test;
    }
}
