/*
 * Loads the native library by path the first time it is needed, keeps its handle in one static
 * field, and calls its exports through delegates looked up by the delegate type's name. Library or
 * LoadDll must run before Invoke, because Invoke takes the handle as an argument. ReleaseDll frees
 * the handle and clears the field, so the next LoadDll loads the library again.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// 動的Load/Release windows dll
/// </summary>
public static class DllReloader
{
	public enum LoadLibraryFlags : uint
	{
		DONT_RESOLVE_DLL_REFERENCES = 0x00000001,
		LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010,
		LOAD_LIBRARY_AS_DATAFILE = 0x00000002,
		LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040,
		LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020,
		LOAD_LIBRARY_SEARCH_APPLICATION_DIR = 0x00000200,
		LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000,
		LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x00000100,
		LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x00000800,
		LOAD_LIBRARY_SEARCH_USER_DIRS = 0x00000400,
		LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008
	}

	[DllImport("Kernel32", SetLastError = true)]
	private static extern int FreeLibrary([In] IntPtr handle);

	[DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
	public static extern IntPtr LoadLibrary(string lpFileName);

	[DllImport("Kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

	[DllImport("kernel32.dll")]
	private static extern uint GetLastError();

	/// <summary>
	/// Zero means not loaded; LoadDll and ReleaseDll test it to decide whether to act.
	/// </summary>
	private static IntPtr nativeLibraryPtr_ = IntPtr.Zero;

    /// <summary>
    /// T2 is the delegate type and its Name is the export looked up, e.g.
    /// Dangan3Win.Delegates.DllTest resolves "DllTest"; T is the result type, and default(T) is
    /// returned when the export is missing.
    /// </summary>
    public static T Invoke<T, T2>(IntPtr library, params object[] pars)
    {
        IntPtr intPtr = GetProcAddress(library, typeof(T2).Name);
        if (intPtr == IntPtr.Zero)
        {
            Debug.LogWarning("Could not gain reference to method address.");
            return default(T);
        }
        Delegate @delegate = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T2));
        return (T)((object)@delegate.DynamicInvoke(pars));
    }

	/// <summary>
	/// Same lookup as the two-type overload, for exports whose result is discarded.
	/// </summary>
	public static void Invoke<T>(IntPtr library, params object[] pars)
	{
		IntPtr intPtr = GetProcAddress(library, typeof(T).Name);
		if (intPtr == IntPtr.Zero)
		{
			Debug.LogWarning("Could not gain reference to method address.");
		}
		else
		{
			Delegate @delegate = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T));
			@delegate.DynamicInvoke(pars);
		}
	}

    public static IntPtr Library
    {
        // 参照先のgetterなんて基本使わないほうが良い
        // 参照渡し（ref/out）で渡すことができないから
        get
        {
            LoadDll();
            return nativeLibraryPtr_;
        }
    }

    /// <summary>
    /// load dll
    /// </summary>
    public static void LoadDll()
    {
        // Loading happens once; later calls reuse the cached handle until ReleaseDll resets it.
        if (nativeLibraryPtr_ == IntPtr.Zero)
        {
			// LoadLibraryExA でロードする場合、dll内でLoad済みのdllを相対パスで指定してると、そもそも見つけることができない
			// dll内での検索パスは当然exe(Unity.exeとか) のあるディレクトリになるからである
			// LoadLibraryで(UTF8を)ロードすると(フルパスはExtendの上付き扱いになるので)
			// 内部で検索が行われ、同階層の場合は見つけてくれるようだ(CreateFileXXXで見つけて開いてくれる)
            nativeLibraryPtr_ = LoadLibrary($"Assets/Plugins/DrsDll/Win64/Dangan3Win");

			Debug.Log("DLL load size =" + nativeLibraryPtr_);
			// A failed load throws instead of caching zero, so each later call tries again.
			if (nativeLibraryPtr_ == IntPtr.Zero)
            {
                throw new Exception("Error loading Dangan3Win.dll");
            }
        }
    }

    /// <summary>
    /// release dll
    /// </summary>
    public static void ReleaseDll()
    {
        try
        {
            if(nativeLibraryPtr_ != IntPtr.Zero)
            {
				Debug.Log("FreeLibrary handle：" + nativeLibraryPtr_);
                int isFreeSucceeded = FreeLibrary(nativeLibraryPtr_);
				uint errorCode = GetLastError();
				Debug.Log($"FreeLibrary Result:{isFreeSucceeded}, ErrorCode: {errorCode}");
                // The handle is cleared whatever FreeLibrary returned, so the next LoadDll calls
                // LoadLibrary again.
                nativeLibraryPtr_ = IntPtr.Zero;
            }
        }
        catch
        {
            throw new Exception("Error Free Dangan3Win.dll");
        }
    }
}
