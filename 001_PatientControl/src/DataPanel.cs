/*
 * Panel whose Tag setter raises TagChanged with the previous tag, the new tag and the current
 * Action before storing the new value. Refresh assigns Tag to itself, so each refresh notifies
 * subscribers, with equal old and new values, before the base repaint.
 */
using System;

namespace PatientControl
{
    public class DataPanel : System.Windows.Forms.Panel
    {
        [System.ComponentModel.Category("CatData")]
        [System.ComponentModel.Description("ChangingTagDescr")]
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
        //  Tag
        //----------------------------------------------------
        new public object Tag
        {
            get { return base.Tag; }
            set
            {
                // Tag still reads the stored value at this point, so OldValue is the previous tag.
                OnValueChange(Tag, value, Action);
                base.Tag = value;
            }
        }

        
        private void OnValueChange(object oldValue, object newValue, Action action)
        {
            // Copied to a local so an unsubscribe after the null check cannot leave a null
            // delegate to invoke.
            EventHandler<ValueChangedEventArgs> handler = TagChanged;
            if (handler != null)
                handler(this, new ValueChangedEventArgs(oldValue, newValue, action));

        }
        
        public override void Refresh()
        {

            // Goes through the hiding setter, so subscribers receive a TagChanged whose OldValue
            // and NewValue are the same object.
            this.Tag = this.Tag;
            base.Refresh();
            
        }
    }
}
