/*
 * Declares DrawScreen, a delegate for a parameterless method returning a string, visible only
 * within its assembly.
 */
using ObveZa.Basic;
using UnityEngine;

namespace ObveZa.MonoBehaviour.Profiler
{
	internal delegate string DrawScreen();
}
