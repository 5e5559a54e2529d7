/*
 * Declares managed layouts of Windows SSPI structures for use with P/Invoke: handle pairs, a split
 * 64-bit integer, context size limits, and SecBuffer, which owns unmanaged memory from
 * AllocHGlobal until Dispose frees it.
 */
using System;
using System.Runtime.InteropServices;

public enum SecBufferType : int
{
    SECBUFFER_VERSION = 0,
    /// <summary>
    /// SECBUFFER_EMPTY shares the value 0 with SECBUFFER_VERSION, so the two members compare equal.
    /// </summary>
    SECBUFFER_EMPTY = 0,
    SECBUFFER_DATA = 1,
    SECBUFFER_TOKEN = 2
}

public struct SecHandle
{
    private IntPtr dwLower;
    private IntPtr dwUpper;
}

/// <summary>
/// Each constructor allocates cbBuffer bytes with AllocHGlobal. Because this is a struct, copies
/// share pvBuffer, and Dispose zeroes the pointer only in the copy it runs on, so the memory must
/// be freed through one copy only.
/// </summary>
public struct SecBuffer : IDisposable
{
    public int cbBuffer;
    public int BufferType;
    public IntPtr pvBuffer;

    public SecBuffer(int bufferSize)
    {
        cbBuffer = bufferSize;
        BufferType = (int)SecBufferType.SECBUFFER_TOKEN;
        pvBuffer = Marshal.AllocHGlobal(bufferSize);
    }

    public SecBuffer(byte[] secBufferBytes)
    {
        cbBuffer = secBufferBytes.Length;
        BufferType = (int)SecBufferType.SECBUFFER_TOKEN;
        pvBuffer = Marshal.AllocHGlobal(cbBuffer);
        Marshal.Copy(secBufferBytes, 0, pvBuffer, cbBuffer);
    }

    public SecBuffer(byte[] secBufferBytes, SecBufferType bufferType)
    {
        cbBuffer = secBufferBytes.Length;
        BufferType = (int)bufferType;
        pvBuffer = Marshal.AllocHGlobal(cbBuffer);
        Marshal.Copy(secBufferBytes, 0, pvBuffer, cbBuffer);
    }

    public void Dispose()
    {
        if (pvBuffer != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(pvBuffer);
            pvBuffer = IntPtr.Zero;
        }
    }
}

public struct SECURITY_HANDLE
{
    public IntPtr LowPart;
    public IntPtr HighPart;

    /// <summary>
    /// The int argument is ignored; it only supplies a constructor that sets both halves to zero.
    /// </summary>
    public SECURITY_HANDLE(int dummy)
    {
        LowPart = HighPart = IntPtr.Zero;
    }
}

public struct SECURITY_INTEGER
{
    public uint LowPart;
    public int HighPart;

    public SECURITY_INTEGER(int dummy)
    {
        LowPart = 0;
        HighPart = 0;
    }
}

public struct SecPkgContext_Sizes
{
    public uint cbMaxToken;
    public uint cbMaxSignature;
    public uint cbBlockSize;
    public uint cbSecurityTrailer;
}
