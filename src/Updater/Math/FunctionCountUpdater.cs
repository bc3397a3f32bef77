/*
 * Adds nothing to HclUpdater, so all its behavior is inherited.
 */
using System;

namespace Hcl.Updater.Math
{
	internal class FunctionCountUpdater : HclUpdater
	{
	}
}
