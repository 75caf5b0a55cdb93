/*
 * Event data that wraps one design control object, which the constructor stores and a read-write
 * property exposes so that handlers can also replace it.
 */
namespace Solrovan.VisualDesign.Components
{
    using Solrovan.VisualDesign.ControlModel;
    using System;

    public class MouseInObjectEventArgs : EventArgs
    {
        private AVDesignControlObject _Object;

        public MouseInObjectEventArgs(AVDesignControlObject value)
        {
            this._Object = value;
        }

        public AVDesignControlObject Object
        {
            get
            {
                return this._Object;
            }
            // Neither this setter nor the constructor checks for null, so null can be stored.
            set
            {
                if (this._Object != value)
                {
                    this._Object = value;
                }
            }
        }
    }
}
