// Stand-in for the maker's office dialog layer (Hnc.Office.Dlg): the converter that maps a dialog's parameter set to
// an action's parameter set and back, and the binder that moves values between a dialog's widgets and its set.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

namespace Hnc.Office.Dlg
{
    /// <summary>Maps the parameter set of an action (the model) to a dialog's set and back.</summary>
    public interface IParameterSetConverter
    {
        /// <summary>The dialog's set made from the action's set.</summary>
        HncParameterSet ToDialog(HncParameterSet model);

        /// <summary>Writes the dialog's values back into the action's set.</summary>
        void ToModel(HncParameterSet dialog, HncParameterSet model);
    }

    /// <summary>Item-by-item mapping between a dialog's set and an action's set.</summary>
    public partial class ParameterSetConverter : IParameterSetConverter
    {
        [Flags]
        public enum ConvertDir
        {
            MODEL_TO_DLG = 1,
            DLG_TO_MODEL = 2,
            DIALOG_PARAM_TO_UI_PARAM = MODEL_TO_DLG | DLG_TO_MODEL,
            SetParameterSet = MODEL_TO_DLG | DLG_TO_MODEL
        }

        private struct Entry
        {
            public int DlgItem, DlgType, ModelItem, ModelType;
            public ConvertDir Dir;
        }

        private readonly List<Entry> entries = new List<Entry>();

        public ParameterSetConverter(long dialogSetId, long modelSetId)
        {
            DialogSetId = (uint)dialogSetId;
            ModelSetId = (uint)modelSetId;
        }

        public uint DialogSetId { get; private set; }
        public uint ModelSetId { get; private set; }

        /// <summary>Maps a dialog item to a model item; the type codes name the kind of value (0x8000: an array).</summary>
        public void Add(int dialogItem, int dialogType, int modelItem, int modelType, bool optional, ConvertDir dir)
        {
            entries.Add(new Entry { DlgItem = dialogItem, DlgType = dialogType, ModelItem = modelItem, ModelType = modelType, Dir = dir });
        }

        /// <summary>Items the model lacks are left out of the dialog's set.</summary>
        public HncParameterSet ToDialog(HncParameterSet model)
        {
            HncParameterSet dialog = new HncParameterSet(DialogSetId);
            foreach (Entry e in entries)
                if ((e.Dir & ConvertDir.MODEL_TO_DLG) != 0 && model != null && model.ItemExist(e.ModelItem))
                    dialog.SetRaw(e.DlgItem, model.GetRaw(e.ModelItem));
            return dialog;
        }

        /// <summary>Entries are applied in the order they were added, so a later entry for the same model item wins.</summary>
        public void ToModel(HncParameterSet dialog, HncParameterSet model)
        {
            foreach (Entry e in entries)
                if ((e.Dir & ConvertDir.DLG_TO_MODEL) != 0 && dialog.ItemExist(e.DlgItem))
                    model.SetRaw(e.ModelItem, dialog.GetRaw(e.DlgItem));
        }
    }

    /// <summary>Binds widgets to items of a parameter set: the set's value is shown now and read back by UpdateSource.</summary>
    public static class Binder
    {
        private static readonly ConditionalWeakTable<HncParameterSet, List<KeyValuePair<ITextable, int>>> bindings =
            new ConditionalWeakTable<HncParameterSet, List<KeyValuePair<ITextable, int>>>();

        public static void BindText(ITextable widget, HncParameterSet set, int itemId)
        {
            if (widget == null || set == null) return;
            widget.Text = set.GetString(itemId) ?? string.Empty;
            bindings.GetOrCreateValue(set).Add(new KeyValuePair<ITextable, int>(widget, itemId));
        }

        /// <summary>Writes every bound widget's text into the set.</summary>
        public static void UpdateSource(HncParameterSet set)
        {
            List<KeyValuePair<ITextable, int>> list;
            if (set == null || !bindings.TryGetValue(set, out list)) return;
            foreach (KeyValuePair<ITextable, int> binding in list) set.SetString(binding.Value, binding.Key.Text);
        }
    }
}
