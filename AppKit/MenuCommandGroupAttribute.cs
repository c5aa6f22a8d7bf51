using System;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Marks a command of the Menu group.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class MenuCommandGroupAttribute : Attribute
	{
	}
}
