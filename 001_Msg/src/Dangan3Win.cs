/*
 * Declares the native DllTest entry point, bound by DllImport, and delegate types whose names
 * DllReloader uses to find the same exports in a dynamically loaded library.
 */
using System.Runtime.InteropServices;
using System;
using UnityEngine;

public static class Dangan3Win
{
    private const string Module = "Dangan3Win";

    [DllImport(Module)]
    public static extern int DllTest(byte[] buf, int bufLen, IntPtr sendCallback, IntPtr spriteListMem);

    public static void ReleaseDll()
    {
		// no operation
	}

    public class Delegates
    {
        public delegate int DllTest(byte[] buf, int bufLen, IntPtr sendCallback, IntPtr spriteMemBlockPtr);
        public delegate int UnicomSendCallback(int bufLen);
    }
}
