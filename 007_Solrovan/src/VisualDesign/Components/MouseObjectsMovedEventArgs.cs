/*
 * Event data that carries a list of design control objects, handed in through the constructor and
 * exposed by a read-write property.
 */
namespace Solrovan.VisualDesign.Components
{
    using Solrovan.VisualDesign.ControlModel;
    using System;
    using System.Collections.Generic;

    public class MouseObjectsMovedEventArgs : EventArgs
    {
        private List<AVDesignControlObject> _MovedObjects;

        /// <summary>
        /// The caller's list instance is kept, not copied, so changes made to that list later are
        /// visible to every handler.
        /// </summary>
        public MouseObjectsMovedEventArgs(List<AVDesignControlObject> objects)
        {
            this._MovedObjects = objects;
        }

        public List<AVDesignControlObject> MovedObjects
        {
            get
            {
                return this._MovedObjects;
            }
            set
            {
                if (this._MovedObjects != value)
                {
                    this._MovedObjects = value;
                }
            }
        }
    }
}
