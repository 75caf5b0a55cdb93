/*
 * Event data pairing a design control object with a System.Drawing.Size, both taken from the
 * constructor and each exposed by a read-write property that a handler can read or reassign.
 */
namespace Solrovan.VisualDesign.Components
{
    using Solrovan.VisualDesign.ControlModel;
    using System;
    using System.Drawing;

    public class ObjectResizeEventArgs : EventArgs
    {
        private AVDesignControlObject _Object;
        private Size _newsize;

        public ObjectResizeEventArgs(AVDesignControlObject value, Size newsize)
        {
            this._newsize = new Size();
            this._Object = value;
            this._newsize = newsize;
        }

        public AVDesignControlObject Object
        {
            get
            {
                return this._Object;
            }
            set
            {
                if (this._Object != value)
                {
                    this._Object = value;
                }
            }
        }

        public Size NewSize
        {
            get
            {
                return this._newsize;
            }
            // Size is a value type whose != compares Width and Height, so setting 100x50 over a
            // stored 100x50 leaves the field untouched.
            set
            {
                if (this._newsize != value)
                {
                    this._newsize = value;
                }
            }
        }
    }
}
