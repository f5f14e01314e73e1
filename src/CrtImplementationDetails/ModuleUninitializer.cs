/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the app domain unloads or
 * the process exits. The static constructor creates the lock and the single instance, whose
 * constructor subscribes SingletonDomainUnload to both events. AddHandler pushes handlers under
 * the lock, and the unload callback invokes them newest first while holding it.
 */
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

namespace CrtImplementationDetails
{
   internal class ModuleUninitializer : Stack
   {
      /// <summary>
      /// Shared by AddHandler and SingletonDomainUnload, so a push cannot interleave with the walk
      /// over the stack.
      /// </summary>
      private static object @lock;
      internal static ModuleUninitializer _ModuleUninitializer;

      [SecurityCritical]
      static ModuleUninitializer()
      {
         @lock = new object();
         _ModuleUninitializer = new ModuleUninitializer();
      }

      [SecuritySafeCritical]
      private ModuleUninitializer()
      {
         EventHandler handler = new EventHandler(SingletonDomainUnload);
         AppDomain.CurrentDomain.DomainUnload += handler;
         AppDomain.CurrentDomain.ProcessExit += handler;
      }

      [SecuritySafeCritical]
      internal void AddHandler(EventHandler handler)
      {
         bool lockTaken = false;
         RuntimeHelpers.PrepareConstrainedRegions();
         try
         {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref lockTaken);
            // Prepares the handler's code in advance so it can run from the constrained unload
            // path later.
            RuntimeHelpers.PrepareDelegate(handler);
            Push(handler);
         }
         finally
         {
            // Monitor.Enter sets lockTaken only once the lock is held, so Exit runs only when the
            // lock is owned.
            if (lockTaken)
               Monitor.Exit(@lock);
         }
      }

      [PrePrepareMethod]
      [SecurityCritical]
      private void SingletonDomainUnload(object source, EventArgs arguments)
      {
         bool lockTaken = false;
         RuntimeHelpers.PrepareConstrainedRegions();
         try
         {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref lockTaken);
            // Enumerating a Stack starts at the top: with A added before B, B runs first.
            foreach (EventHandler handler in this)
            {
               handler(source, arguments);
            }
         }
         finally
         {
            if (lockTaken)
               Monitor.Exit(@lock);
         }
      }
   }

   [Serializable]
   internal class OpenMPWithMultipleAppdomainsException : Exception
   {
      // Need to specifically specify Serialization so compiler can fill out the binary serialization strucutres to make this class remotable.
      protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
         : base(info, context)
      {
      }
      public OpenMPWithMultipleAppdomainsException()
      {}
   }
 
}
