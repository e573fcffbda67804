/*
 * Keeps a stack of EventHandler callbacks and runs them when the AppDomain unloads or the process
 * exits. A single static instance subscribes itself to both events in its private constructor.
 * AddHandler pushes handlers under a shared lock, and the unload handler enumerates the stack
 * under the same lock. Because a Stack enumerates from the top, handlers run last-added first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace CrtImplementationDetails;

internal class ModuleUninitializer : Stack
{
	/// <summary>
	/// Guards the stack against AddHandler running at the same time as the unload enumeration.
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
	internal void AddHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(@lock, ref lockTaken);
			// Prepares the delegate ahead of time so it can be called at unload without further
			// preparation.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(@lock);
			}
		}
	}

	[SecuritySafeCritical]
	private ModuleUninitializer()
	{
		EventHandler handler = SingletonDomainUnload;
		// The same handler is attached to both DomainUnload and ProcessExit.
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	private void SingletonDomainUnload(object source, EventArgs arguments)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(@lock, ref lockTaken);
			IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(source, arguments);
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(@lock);
			}
		}
	}
}
