namespace Hcl.Actor
{
    /// <summary>
    /// Opens the text-to-columns wizard (the command's dialog) on the action's set: the wizard reads the range
    /// from the set and writes the chosen split into it, and the action runs with it on OK.
    /// </summary>
    class SplitTextDlgActor : HclDlgActor
    {
    }
}
