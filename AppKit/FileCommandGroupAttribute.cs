using System;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Marks a command of the File group.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class FileCommandGroupAttribute : Attribute
	{
	}
}
