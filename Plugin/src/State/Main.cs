/*
 * Run and Stop have empty bodies; Run ignores its disposables stack.
 */
namespace Plugin.State
{
	using System;
	using System.Collections.Generic;

	public static class Main
	{
		public static void Run(Stack<IDisposable> subscriptions)
		{
		}

		public static void Stop()
		{
		}
	}
}
