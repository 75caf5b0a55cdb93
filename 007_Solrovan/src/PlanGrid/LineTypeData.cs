/*
 * Plain data holders for plan grid line types. Each line type has a name, an output name and a
 * list of axes, and each axis has a type, a name and a background colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Solrovan.PlanGrid
{
    public class LineTypeData
    {
        public String Name;                             //имя типа линии
        public String OutputUserName;
        public List <AxisData> AxisData;                //список осей данного типа линии
    }

    public class AxisData
    {
        /// <summary>
        /// A default axis has no type and no name, and has a white background.
        /// </summary>
        public AxisData()
            : this(null, null, Color.White)
        {
        }

        public AxisData(String axis_type, String name, Color backcolor)
        {
            _AxisType = axis_type;
            _Name = name;
            BackColor = backcolor;
        }

        private String _AxisType;               //тип оси линии 
        public String AxisType 
        { 
            get { return _AxisType; }
            set { _AxisType = value; }
        }

        private String _Name;                   //имя оси в линии
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Color    BackColor;              //цвет для линии

        public override string ToString()
        {
            // An unnamed axis shows as "(none)" instead of an empty or null string.
            return (Name == null) ? "(none)" : Name;
        }
    }
}
