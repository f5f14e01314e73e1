// Stand-in for the host imaging core's native system exports: memory copy and fill.
using System.Runtime.InteropServices;

namespace Leadtools.Internal
{
   public static partial class LtSystemExports
   {
      public static unsafe void* L_MemoryCopy(void* dest, void* src, uint count)
      {
         NativeMemory.Copy(src, dest, count);
         return dest;
      }

      public static unsafe void L_MemorySet(void* dest, int value, uint count)
      {
         NativeMemory.Fill(dest, count, (byte)value);
      }
   }
}
