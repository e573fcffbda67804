/*
 * Keeps a single stack of EventHandler callbacks and runs them when the current AppDomain unloads
 * or the process exits. The static constructor builds the one instance, and its constructor
 * subscribes to both events. AddHandler pushes handlers, and SingletonDomainUnload runs them under
 * the same lock, most recently added first.
 */
using System;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace NativeRuntimeSupport
{
    internal class ModuleUninitializer : Stack
    {
        private static object @lock;
        [
            SuppressMessage("Microsoft.Usage", "CA2223:MembersShouldDifferByMoreThanReturnType")
        ]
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
            EventHandler eventHandler = new EventHandler( this.SingletonDomainUnload );
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }
        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload( object source, EventArgs arguments )
        {
            lock( @lock )
            {
                // Stack enumeration goes from top to bottom without popping, so the handlers stay
                // on the stack after they run.
                foreach( EventHandler Observer in this )
                {
                    Observer( source, arguments );
                }
            }
        }

        [SecuritySafeCritical]
        internal void AddHandler( EventHandler handler )
        {
            lock( @lock )
            {
                // The delegate is prepared ahead of time, as SingletonDomainUnload is marked
                // PrePrepareMethod.
                RuntimeHelpers.PrepareDelegate( handler );
                this.Push( ( object )handler );
            }
        }
    }
}
