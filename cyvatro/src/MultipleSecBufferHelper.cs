/*
 * Pairs a byte buffer with its SecBufferType; the constructor rejects a null or empty array, so
 * values built through it carry at least one byte.
 */
using System;
using System.DirectoryServices;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.DirectoryServices.AccountManagement;
using System.Configuration.Install;

public struct MultipleSecBufferHelper
{
    public byte[] Buffer;
    public SecBufferType BufferType;
    public MultipleSecBufferHelper(byte[] buffer, SecBufferType bufferType)
    {
        // default(MultipleSecBufferHelper) skips this check and leaves Buffer null.
        if (buffer == null || buffer.Length == 0)
            throw new ArgumentException("Invalid buffer.");
        Buffer = buffer; BufferType = bufferType;
    }
}
