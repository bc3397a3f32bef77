using System.Linq;

namespace Hcl
{
    /// <summary>
    /// Finds a command's caption and image by the engine action it runs.
    /// </summary>
    public static class HclCommandManager
    {
        public static HclCommand GetCommandByActionId(int actionId)
        {
            return HclDlgApp.CommandManager.Commands.OfType<HclCommand>().FirstOrDefault(c => c.ActionId == actionId);
        }

        /// <summary>
        /// An action that no command runs has an empty caption.
        /// </summary>
        public static string GetCommandCaption(int actionId)
        {
            HclCommand command = GetCommandByActionId(actionId);
            return command == null ? string.Empty : HclDlgApp.StringManager.GetString(command.Caption);
        }

        public static Hnc.Controls.Image GetCommandSmallImage(int actionId)
        {
            HclCommand command = GetCommandByActionId(actionId);
            return command == null || string.IsNullOrEmpty(command.SmallImage) ? Hnc.Controls.Image.CreateNullImage()
                : HclDlgApp.ImageManager.GetImage(command.SmallImage);
        }
    }
}
