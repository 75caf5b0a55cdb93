using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.Base.TypesComponents
{
    /// <summary>
    /// Base for value editors; Value reads and writes through GetValue and SetValue, which each
    /// subclass overrides for its own type.
    /// </summary>
    public class BaseVarSet : UserControl
    {
        public BaseVarSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Значение типа
        /// </summary>
        public object Value { get { return GetValue(); } set { SetValue(value); } }

        /// <summary>
        /// установить значение
        /// </summary>
        protected virtual void SetValue(object value)
        {
            // Both accessors throw here, so an editor that does not override them fails on its
            // first Value access.
            throw new NotSupportedException();
        }

        /// <summary>
        /// получить значение
        /// </summary>
        protected virtual object GetValue()
        {
            throw new NotSupportedException();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
