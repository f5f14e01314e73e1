/*
 * Mirrors a native four-byte string wrapper that points to shared data: copying shares the pointer
 * and bumps its count, destroying releases it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct _bstr_t
{
   public static unsafe void CopyConstruct(_bstr_t* target, _bstr_t* source)
   {
       int data = *(int*)source;
       *(int*)target = data;
       if (data != 0)
       {
           // The counter sits eight bytes into the shared data.
           Module1.InterlockedIncrement(data + 8);
       }
   }

   public static unsafe void Destruct(_bstr_t* target)
   {
       uint data = (uint)(*(int*)target);
       if (data != 0u)
       {
           Module1.ReleaseData(data);
           *(int*)target = 0;
       }
   }
}
