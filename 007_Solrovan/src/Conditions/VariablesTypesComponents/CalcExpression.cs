/*
 * Abstract base for a typed condition check that has an editor user control: each subclass passes
 * a control type to the constructor and implements GetResult against a variables context. The
 * editor is created by reflection on first access and is given the current ConditionExpression at
 * that moment. The XmlInclude list lets XmlSerializer write and read the listed subclasses through
 * this base type.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Solrovan.Base;
using Solrovan.Conditions;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    [XmlInclude(typeof(BooleanCalcExpression))]
    [XmlInclude(typeof(LongCalcExpression))]
    [XmlInclude(typeof(StringCalcExpression))]
    [XmlInclude(typeof(IntegerCalcExpression))]
    [XmlInclude(typeof(DoubleCalcExpression))]
    [XmlInclude(typeof(FloatCalcExpression))]
    [XmlInclude(typeof(DateTimeCalcExpression))]
    public abstract class CalcExpression : ICalcExpression
    {
        #region Internal Variables
        private ConditionExpression conditionexp; 

        private CalcExpressionUserControl expEditorUserControl;

        /// <summary>
        /// Null means no editor; otherwise the type needs a parameterless constructor and must
        /// derive from CalcExpressionUserControl, or creating or casting the editor throws.
        /// </summary>
        System.Type usercontroltype;
        #endregion

        #region Methods

        public abstract bool GetResult(IVariablesContext source, out bool error);

        // constructors
        public CalcExpression(System.Type usercontrol_type)
        {
            usercontroltype = usercontrol_type;
        }
        #endregion

        #region Properties
        [XmlIgnore ]
        public ConditionExpression ConditionExpression
        {
            get
            {
                return conditionexp;
            }
            set
            {
                if (conditionexp == value)
                    return;
                else
                    conditionexp = value;
            }
        }
        

        [XmlIgnore]
        public CalcExpressionUserControl ExpEditorUserControl
        {
            get
            {
                if (usercontroltype == null)
                    return null;
                if (expEditorUserControl == null)
                {
                    expEditorUserControl = (CalcExpressionUserControl)Activator.CreateInstance(usercontroltype);

                    // Set only when the control is first built, so a later change to
                    // ConditionExpression does not reach a control that already exists.
                    expEditorUserControl.Expression = conditionexp;
                }
                return expEditorUserControl;
            }
        }

        #endregion
    }
}
