/*
 * Adds nothing to HclCheckableUpdater, so all its behavior is inherited.
 */
using System;

namespace Hcl.Updater.Math
{
	internal class CalcTypeAutoUpdater : HclCheckableUpdater
	{
	}
}
