using System;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using HclAppModule;

namespace Hcl.HclActors
{
    /// <summary>
    /// The actor of a command run on a document (its marker): it takes the engine action and parameter set of its
    /// command (the command named as the class, less "Actor") and runs OnRun. By default the action runs on the
    /// marker without a set.
    /// </summary>
    public abstract class HclFrameActor : Hcl.Actor.IHclActor
    {
        private HclMarker marker;

        /// <summary>The document the actor runs on; the current frame's when none was given.</summary>
        public HclMarker Marker
        {
            get { return marker ?? (marker = HclDlgApp.CurrentMarker); }
            set { marker = value; }
        }

        public int ActionId { get; set; }
        public uint SetId { get; set; }

        /// <summary>The command this actor runs, or null when the command table lacks it.</summary>
        protected HclCommand Command
        {
            get
            {
                string name = GetType().Name;
                if (name.EndsWith("Actor")) name = name.Substring(0, name.Length - 5);
                return HclDlgApp.CommandManager == null ? null : HclDlgApp.CommandManager.GetCommand(name) as HclCommand;
            }
        }

        protected bool IsInit { get; set; }

        public bool Run(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame != null && frame.FrameWindow != null && frame.FrameWindow.Launcher != null && frame.FrameWindow.Launcher.IsShow() && !OnIsShowLauncher())
                return false;
            if (!OnInit(Command ?? (args == null ? null : args.Command as HclCommand)))
                return false;

            bool result = OnRun(args);
            if (result && frame != null && frame.FrameWindow != null)
                frame.FrameWindow.Update(OnGetUpdatePriority());
            return result;
        }

        /// <summary>Takes the command's action and set once; ids the subclass set (in its constructor) are kept.</summary>
        protected virtual bool OnInit(HclCommand command)
        {
            if (!IsInit && command != null)
            {
                if (ActionId == 0) ActionId = command.ActionId;
                if (SetId == 0) SetId = command.ParameterSetId;
            }
            IsInit = true;
            return true;
        }

        /// <summary>Whether the command runs while the start screen (launcher) is shown.</summary>
        protected virtual bool OnIsShowLauncher()
        {
            return false;
        }

        /// <summary>A widget of the current frame.</summary>
        protected Hnc.Controls.Views.View FindControl(string id, bool descendant)
        {
            HclFrame frame = HclApp.Instance.Current;
            return frame == null || frame.FrameWindow == null ? null : frame.FrameWindow.Find(id, descendant);
        }

        protected virtual bool OnRun(RunEventArgs args)
        {
            return HclActionManager.GetInstance().ExecuteAction(Marker, ActionId);
        }

        /// <summary>How soon the frame's widgets are updated after a successful run.</summary>
        protected virtual FrameWindow.UpdatePriority OnGetUpdatePriority()
        {
            return FrameWindow.UpdatePriority.Normal;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// The actor of a number box: the value entered (or the spin's step) makes the parameter set the action runs
    /// with.
    /// </summary>
    public abstract class HclNumberEditableActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            INumberEditable editor = args == null ? null : args.Sender as INumberEditable;
            if (editor == null)
                return false;

            HncParameterSet set = OnGetParameterSet(editor.Value);
            if (set == null)
                return false;

            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, ActionId, set);
            set.Dispose();
            return result;
        }

        protected abstract HncParameterSet OnGetParameterSet(double value);
    }
}

namespace Hcl.Actor
{
    /// <summary>
    /// The actor of a command that runs its action with a parameter set: OnInit takes the command's action and set
    /// ids once, OnGetDefault fills the set, OnModify changes it (a dialog, for example) and answers
    /// ModalReturn.OK to go on, and OnExecute runs the action with it.
    /// </summary>
    public abstract class HclParamActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HncParameterSet set = SetId == 0 ? null : new HncParameterSet(SetId);
            bool result = (set == null || OnGetDefault(set)) && OnModify(set) == (int)ModalReturn.OK && OnExecute(set);
            if (set != null)
                set.Dispose();
            return result;
        }

        protected override bool OnInit(HclCommand command)
        {
            if (command == null)
                return false;
            if (IsInit)
                return true;

            ActionId = command.ActionId;
            SetId = command.ParameterSetId;
            IsInit = true;
            return true;
        }

        /// <summary>The engine's current values of the action.</summary>
        protected virtual bool OnGetDefault(HncParameterSet set)
        {
            using (HncAction action = HclActionManager.GetInstance().CreateAction(Marker, ActionId))
                return action.GetDefault(set);
        }

        protected virtual int OnModify(HncParameterSet set)
        {
            return (int)ModalReturn.OK;
        }

        protected virtual bool OnExecute(HncParameterSet set)
        {
            return HclActionManager.GetInstance().ExecuteAction(Marker, ActionId, set);
        }
    }

    /// <summary>
    /// The actor of a command that opens a dialog: it creates the command's dialog, hands it the action's set
    /// through the converter, shows it and, on OK, writes the dialog's values back (EngineSet) and runs the action.
    /// </summary>
    public abstract class HclDlgActor : HclParamActor
    {
        protected Hcl.Dialog.HclParameterSetDlg Dlg { get; set; }
        protected Hnc.Office.Dlg.IParameterSetConverter ParameterSetConverter { get; set; }

        /// <summary>The action's set with the dialog's values, after OK.</summary>
        protected HncParameterSet EngineSet { get; set; }

        protected virtual Hnc.Office.Dlg.IParameterSetConverter OnCreateParameterSetConverter()
        {
            return null;
        }

        protected override bool OnInit(HclCommand command)
        {
            if (command == null)
                return false;
            if (IsInit)
                return true;

            base.OnInit(command);
            Dlg = HclDlgApp.CreateDlg(command.DlgName, Marker);
            ParameterSetConverter = OnCreateParameterSetConverter();
            return true;
        }

        /// <summary>Without a converter the dialog works on the action's set itself.</summary>
        protected override int OnModify(HncParameterSet set)
        {
            if (Dlg == null)
                return (int)ModalReturn.None;

            Dlg.Set = ParameterSetConverter == null ? set : ParameterSetConverter.ToDialog(set);
            if (Dlg.ShowDialog() != true)
                return (int)ModalReturn.Cancel;

            if (ParameterSetConverter != null && set != null)
                ParameterSetConverter.ToModel(Dlg.Set, set);
            EngineSet = set ?? Dlg.Set;
            return (int)ModalReturn.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Dlg != null)
            {
                Dlg.Dispose();
                Dlg = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The items of the set that a dialog-opening command hands its dialog.</summary>
    public static class DialogActor
    {
        public enum ItemId : uint { Parameter = 28672, ListData = 28674 }
    }

    /// <summary>
    /// The actor of a one-choice list (a gallery): the chosen item of the chosen group runs the action with the
    /// set made for it, then the button that opened the list shows the choice.
    /// </summary>
    internal abstract class HclSelectEditableActor : HclMultiSelectEditableActor
    {
        /// <summary>The items that name the chosen item of a list in a parameter set.</summary>
        protected enum ItemId : uint { IDC_GroupIndex = 28675, IDC_ItemIndex = 28676 }

        protected override bool OnRun(RunEventArgs args)
        {
            ISelectEditable list = args == null ? null : args.Sender as ISelectEditable;
            if (list == null || CommandTypeUtil.IsPrevious(args.CommandType))
                return false;

            int groupIndex = OnGetGroupIndex(list.Id);
            int itemIndex = list.SelectedIndex;
            OnModifyIndex(args.Sender as Widget, list.Id, ref groupIndex, ref itemIndex);
            if ((groupIndex == -1 || itemIndex == -1) && OnGetActionId(groupIndex, itemIndex) == -1)
                return false;

            int actionId = OnGetActionId(groupIndex, itemIndex);
            HncParameterSet set = OnGetParameterSet(groupIndex, itemIndex);
            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, actionId, set);
            if (set != null)
                set.Dispose();

            Hnc.Controls.Views.View view = args.Sender as Hnc.Controls.Views.View;
            ParentControllUpdate(view == null ? null : view.Parent, groupIndex, itemIndex);
            return result;
        }

        protected virtual void OnModifyIndex(Widget sender, string id, ref int groupIndex, ref int itemIndex)
        {
        }

        protected virtual void ParentControllUpdate(Hnc.Controls.Views.View parent, int groupIndex, int itemIndex)
        {
        }
    }
}
