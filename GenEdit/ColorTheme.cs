/*
 * Holds a named set of three colors (background, block and line) and exposes them as properties
 * whose attributes group and describe them in a property grid. The constructors chain from fewer
 * arguments to the full four-argument form, filling each missing color from the background color,
 * which itself defaults to white. Clone builds a new instance with the same name and colors.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace NorroTor.GenEdit
{
    internal class ColorTheme : ICloneable
    {
        private string Name_;
        private Color BackColor_;
        private Color BlockColor_;
        private Color LineColor_;

        /// <summary>
        /// The chain fills in defaults: new ColorTheme("Dark") gets White for all three colors, and
        /// ColorTheme("X", Black, Red) gets Black back and block colors with a Red line color.
        /// </summary>
        public ColorTheme() : this("<New Theme>") {}
        public ColorTheme(string Name) : this(Name,Color.White) {}
        public ColorTheme(string Name,Color BackColor) : this(Name,BackColor,BackColor) {}
        public ColorTheme(string Name,Color BackColor,Color LineColor) : this(Name,BackColor,BackColor,LineColor) {}
        public ColorTheme(string Name,Color BackColor,Color BlockColor,Color LineColor)
        {
            this.Name_=Name;
            this.BackColor_=BackColor;
            this.BlockColor_=BlockColor;
            this.LineColor_=LineColor;
        }
        
        /// <summary>
        /// The Name category and the parenthesized name keep the name apart from the three
        /// Appearance colors when shown in a property grid.
        /// </summary>
        [CategoryAttribute("Name")]
        [BrowsableAttribute(true)]
        [ParenthesizePropertyNameAttribute(true)]
        [DescriptionAttribute("The theme's name.")]
        public string Name
        {
            get {return Name_;}
            set {Name_=value;}
        }

		[CategoryAttribute("Appearance"), BrowsableAttribute(true)]
        [DescriptionAttribute("The background color for the wizard interface.")]
        public Color BackColor
        {
            get {return BackColor_;}
            set {BackColor_=value;}
        }

		[CategoryAttribute("Appearance"), BrowsableAttribute(true)]
        [DescriptionAttribute("The gradient color for the top and bottom portions of the wizard interface.")]
		public Color BlockColor
        {
            get {return BlockColor_;}
            set {BlockColor_=value;}
        }

		[CategoryAttribute("Appearance"), BrowsableAttribute(true)]
        [DescriptionAttribute("The gradient color for the lines separating the parts of the wizard interface.")]
		public Color LineColor
        {
            get {return LineColor_;}
            set {LineColor_=value;}
        }

        #region ICloneable Members

        /// <summary>
        /// Starts from the parameterless constructor and then overwrites every field, so the
        /// placeholder name never survives; the colors are value types and are copied.
        /// </summary>
        public object Clone()
        {
            ColorTheme Clone=new ColorTheme();
            Clone.Name_=Name_;
            Clone.BackColor_=BackColor_;
            Clone.BlockColor_=BlockColor_;
            Clone.LineColor_=LineColor_;
            return Clone;
        }

        #endregion
    }
}
