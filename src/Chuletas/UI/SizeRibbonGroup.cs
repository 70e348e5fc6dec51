/*
 * Builds a ribbon group for editing the Size of the bound HtmlObject, through height and width
 * spinners, an automatic-size button and a dialog launcher. Setting HtmlObject copies the object's
 * size into the spinners through UpdateValues. _disableUpdates is set during that copy so the
 * spinner changes it causes are not written back. Each user edit writes to the object and then
 * raises ElementSizeChanged. The handlers dereference the object, so HtmlObject must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Chuletas.Properties;
using System.Windows.Forms;
using MultiLang;
namespace Chuletas.UI
{
    class SizeRibbonGroup : ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup
    {
        /// <summary>
        /// Element being edited; UpdateValues does nothing while it is null.
        /// </summary>
        HtmlObject _object;
        ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown _heightControl, _widthControl;
        /// <summary>
        /// True only while UpdateValues assigns the spinners, so SizeChanged ignores the
        /// ValueChanged events that assignment fires instead of rewriting the object's size.
        /// </summary>
        bool _disableUpdates;

        public SizeRibbonGroup()
        {
            Initialize();
        }

        void Initialize()
        {
            KeyTipGroup = "S";
            TextLine1 = ml.ml_string(112, "Tamaño");
            DialogBoxLauncher = true;
            DialogBoxLauncherClick += new EventHandler(ShowSizeEditor);

            var sizeLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            _heightControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            // Range 0.1 to 10000: UpdateValues clamps sizes into it, and SizeChanged truncates to
            // int, so a value below 1 is written back as 0.
            _heightControl.Maximum = 10000;
            _heightControl.Minimum = (decimal)0.1;
            // Equal minimum and maximum sizes fix the spinner at 50 pixels wide.
            _heightControl.MaximumSize = new System.Drawing.Size(50, 0);
            _heightControl.MinimumSize = new System.Drawing.Size(50, 0);
            _heightControl.ValueChanged += new EventHandler(SizeChanged);

            _widthControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            _widthControl.Maximum = 10000;
            _widthControl.Minimum = (decimal)0.1;
            _widthControl.MaximumSize = new System.Drawing.Size(50, 0);
            _widthControl.MinimumSize = new System.Drawing.Size(50, 0);
            _widthControl.ValueChanged += new EventHandler(SizeChanged);
            
            sizeLines.Items.AddRange(
                new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
                    new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(44, "Alto"), ImageSmall = Resources.size_height },
                    _heightControl,
                    new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(43, "Ancho"), ImageSmall = Resources.size_width },
                    _widthControl,
            });

            var automaticButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            automaticButton.ImageLarge = Resources.size_automatic;
            automaticButton.ImageSmall = Resources.size_automatic;
            automaticButton.TextLine1 = ml.ml_string(153, "Auto-");
            automaticButton.TextLine2 = ml.ml_string(154, "mático");
            automaticButton.ToolTipBody = ml.ml_string(417,"Calcular el tamaño de la tabla automáticamente");
            automaticButton.Click += new EventHandler(AutomaticSize);

            var automaticSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            automaticSize.Items.Add(automaticButton);

            // Places the label and spinner lines next to the large automatic button.
            Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[]{
                sizeLines,
                automaticSize,
            });

        }

        /// <summary>
        /// Gets or sets reference object from HTML renderer
        /// </summary>
        public HtmlObject HtmlObject
        {
            get
            {
                return _object;
            }
            set
            {
                _object = value;
                UpdateValues();
            }
        }

        /// <summary>
        /// Clamps each dimension into its spinner's Minimum..Maximum before assigning, with the
        /// guard flag raised. For example, an empty 0x0 size shows as 0.1 by 0.1, and a width of
        /// 20000 shows as 10000.
        /// </summary>
        public void UpdateValues()
        {
            if (_object != null)
            {
                _disableUpdates = true;
                _heightControl.Value = Math.Max(_heightControl.Minimum,
                    Math.Min(_heightControl.Maximum, (decimal)_object.Size.Height));
                _widthControl.Value = Math.Max(_widthControl.Minimum,
                    Math.Min(_widthControl.Maximum, (decimal)_object.Size.Width));
                _disableUpdates = false;
            }
        }

        /// <summary>
        /// Replaces the size with Size.Empty, 0x0, which the spinners then show as 0.1 each after
        /// clamping, and notifies listeners.
        /// </summary>
        private void AutomaticSize(object sender, EventArgs e)
        {
            _object.Size = System.Drawing.Size.Empty;
            UpdateValues();
            if (ElementSizeChanged != null)
                ElementSizeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Seeds the dialog with the current size and unit, using "px" when SizeUnit matches no
        /// known CSS name, and owns it by the ribbon's form. Only on OK are the unit and then the
        /// size written back, before the spinners refresh and listeners are told.
        /// </summary>
        void ShowSizeEditor(object sender, EventArgs e)
        {
            using (var form = new SizeEditor()
            {
                SelectedSize = _object.Size,
                Unit = SizeUnit.GetByCssName(_object.SizeUnit) ?? SizeUnit.GetByCssName("px"),
                Owner = Ribbon.FindForm()
            })
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    _object.SizeUnit = form.Unit.CssName;
                    _object.Size = form.SelectedSize;
                    UpdateValues();
                    if (ElementSizeChanged != null)
                        ElementSizeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Builds the size from both spinners, truncating fractions: width 120.7 and height 0.1
        /// give 120x0.
        /// </summary>
        void SizeChanged(object sender, EventArgs e)
        {
            if (!_disableUpdates)
            {
                _object.Size = new System.Drawing.Size((int)_widthControl.Value, (int)_heightControl.Value);
                if (ElementSizeChanged != null)
                    ElementSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised after a spinner edit, the automatic button or an accepted dialog, never when
        /// UpdateValues refreshes from the object.
        /// </summary>
        public event EventHandler ElementSizeChanged;
    }
}
