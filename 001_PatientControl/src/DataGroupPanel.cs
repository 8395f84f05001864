/*
 * Group box whose Tag setter reports every assignment through TagChanged, passing the previous
 * tag, the new tag and the panel's current Action value. Its Refresh also repaints each direct
 * child control. ValueChangedEventArgs carries those three values to subscribers, so Action should
 * be set before Tag if the event is to report it.
 */
using System;

namespace PatientControl
{
    public class DataGroupPanel : System.Windows.Forms.GroupBox
    {
        [System.ComponentModel.Category("Tag")]
        [System.ComponentModel.Description("ChangingTag")]
        public event EventHandler<ValueChangedEventArgs> TagChanged;

        //----------------------------------------------------
        //  Action
        //----------------------------------------------------
        public Action Action { get; set; }
        //----------------------------------------------------
        //  Action time
        //----------------------------------------------------
        public DateTime ActionTime { get; set; }
        //----------------------------------------------------
        //  Нормы температуры
        //----------------------------------------------------
        public float? Max_Temperature { get; set; }

        //----------------------------------------------------
        //  Периодичнотси
        //----------------------------------------------------
        public int? Timer_Period { get; set; }
        /// <summary>
        /// Hides the base Tag rather than overriding it, so only writes made through a
        /// DataGroupPanel-typed reference raise TagChanged; a write through a Control reference
        /// goes straight to base.Tag.
        /// </summary>
        new public object Tag
        {
            get { return base.Tag; }
            set
            {
                // Raised before storing, so Tag still returns the old value here; the event fires
                // even when the new value equals the old.
                OnValueChange(Tag, value, Action);
                base.Tag = value;
            }
        }

        private void OnValueChange(object oldValue, object newValue, Action action)
        {
            // The local copy means a subscriber removed on another thread between the null check
            // and the call cannot cause a null reference.
            EventHandler<ValueChangedEventArgs> handler = TagChanged;
            if (handler != null)
                handler(this, new ValueChangedEventArgs(oldValue, newValue, action));
        }


        public override void Refresh()
        {
            base.Refresh();

            // Covers only direct children, not controls nested inside them.
            foreach (System.Windows.Forms.Control ctrl in this.Controls)
                ctrl.Refresh();
        }
    }

    public class ValueChangedEventArgs
    {
        public object OldValue { get; set; }
        public object NewValue { get; set; }

        public Action Action { get; set; }
        public ValueChangedEventArgs(object oldValue, object newValue, Action action)
        {
            OldValue = oldValue;
            NewValue = newValue;
            Action = action;
        }
    }
}
