/*
 * A dialog that turns a table of named rows, each with comma-separated numbers and a colour, into
 * a chart image address and previews it. Each change to a setting or cell restarts a 500 ms timer,
 * and its tick calls UpdateChart, so a burst of edits causes one rebuild. UpdateChart picks the
 * chart kind from the combo index, parses the rows, applies the options and loads the preview from
 * the generated URL asynchronously. Accept inserts that URL as an image into the workspace's
 * current editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GoogleChartSharp;
using System.Globalization;
using MultiLang;

namespace Chuletas.UI
{
	internal class Chart : BaseForm
	{
		private readonly DocumentWorkspace _workspace;
		/// <summary>
		/// Replaced on every UpdateChart call; bAccept reads its URL.
		/// </summary>
		private GoogleChartSharp.Chart _chart;

		public Chart(DocumentWorkspace workspace)
		{
			InitializeComponent();

			_workspace = workspace;

			// Index 0 takes the default line-chart branch. The change also starts the debounce
			// timer, so one more rebuild follows the direct call below.
			cChartType.SelectedIndex = 0;
			
			UpdateChart();
		}
		
		private void UpdateChart()
		{
			int chartWidth = (int)this.chartWidth.Value;
			int chartHeight = (int)this.chartHeight.Value;
			
			// The indices must match the order of the combo items loaded from resources. Index 0
			// and any unlisted index build a line chart.
			switch (cChartType.SelectedIndex)
			{
				case 1:
					_chart = new BarChart(chartWidth, chartHeight, BarChartOrientation.Vertical, BarChartStyle.Grouped);
					break;
				case 2:
					_chart = new PieChart(chartWidth, chartHeight, PieChartType.TwoD);
					break;
				case 3:
					_chart = new PieChart(chartWidth, chartHeight, PieChartType.ThreeD);
					break;
				case 4:
					_chart = new ScatterPlot(chartWidth, chartHeight);
					break;
				case 5:
					_chart = new VennDiagram(chartWidth, chartHeight);
					break;
				default:
					_chart = new LineChart(chartWidth, chartHeight, LineChartType.SingleDataSet);
					break;
			}
			
			var dataSets = new List<float[]>();
			foreach (ListViewItem itemRow in data.Items)
			{
				try
				{
					// Column 1 is parsed with the invariant culture, so "1.5,,2," gives {1.5, 2}.
					// An empty cell gives an empty data set.
					string[] parsedData = itemRow.SubItems[1].Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					float[] dataValues = new float[parsedData.Length];
					for(int i=0; i<parsedData.Length; ++i)
					{
						dataValues[i] = float.Parse(parsedData[i], CultureInfo.InvariantCulture.NumberFormat);
					}
					dataSets.Add(dataValues);
				}
				catch (FormatException)
				{
					// On the first bad number, the method clears the preview and reopens that cell
					// for editing. It returns before the URL or preview are updated.
					pictureBox.Image = null;
					
					ShowErrorMessage(ml.ml_string(874, "Los datos introducidos no son correctos, por favor, asegúrate de que todos los valores son números."));
					
					data.StartEditing(textEditor, itemRow, 1);
					return;
				}
			}
			
			// These kinds take one number per row, the row's first value. A row with no values
			// counts as 0, so rows "5,7" and "" give {5, 0}.
			if (_chart is PieChart || _chart is VennDiagram)
			{
				// Treat the chart as a list of numbers
				float[] dataValues = new float[dataSets.Count];
				for (int i=0; i<dataSets.Count; ++i)
				{
					if (dataSets[i].Length > 0)
					{
						dataValues[i] = dataSets[i][0];
					}
				}
				_chart.SetData(dataValues);
			}
			else
			{
				_chart.SetData(dataSets);
			}
			
			// Colors
			var dataColors = new List<string>();
			foreach (ListViewItem itemRow in data.Items)
			{
				// Colours come from each row's colour cell, in row order, matching the data sets.
				dataColors.Add(ColorToRGB(itemRow.SubItems[2].BackColor));
			}
			
			_chart.SetDatasetColors(dataColors.ToArray());
			
			// Options
			if (!String.IsNullOrEmpty(title.Text))
			{
				_chart.SetTitle(title.Text);
			}
			
			// Grid
			try
			{
				// For chart types that reject a grid or axes, the exception is swallowed and the
				// option is ignored.
				if (cShowGrid.Checked)
				{
					_chart.SetGrid(20, 50);
				}
			}
			catch (InvalidFeatureForChartTypeException) { }
			
			// Axis
			try
			{
				if (cShowAxis.Checked)
				{
					_chart.AddAxis(new ChartAxis(ChartAxisType.Bottom));
					_chart.AddAxis(new ChartAxis(ChartAxisType.Left));
				}
			}
			catch (InvalidFeatureForChartTypeException) { }
			
			// Legends
			if (cShowLegend.Checked)
			{
				var legends = new List<string>();
				foreach (ListViewItem itemRow in data.Items)
				{
					// Labels are the row names. Pie charts label slices instead of drawing a
					// legend.
					legends.Add(itemRow.Text);
				}
				
				// Check chart type
				if (_chart is PieChart)
				{
					var pieChart = (PieChart)_chart;
					pieChart.SetPieChartLabels(legends.ToArray());
				}
				else
				{
					_chart.SetLegend(legends.ToArray());
				}
			}

			//Background Color
			if (bBackColor.SelectedColor.A > 0)
			{
				_chart.AddSolidFill(new SolidFill(ChartFillTarget.Background, ColorToRGB(bBackColor.SelectedColor)));
			}
			
			// Update the URL and the preview
			chartUrl.Url = _chart.GetUrl();
			// While LoadAsync runs, the PictureBox shows its InitialImage.
			pictureBox.Image = null;
			try
			{
				pictureBox.LoadAsync(chartUrl.Url);
			}
			catch (NotSupportedException)
			{
				// Mono's PictureBox refuses a second load while one is running: try again later.
				updateChartTimer.Enabled = true;
			}
		}

		private void UpdateChartEventHandler(object sender, EventArgs e)
		{
			// Disabling and re-enabling restarts the countdown, so the rebuild happens 500 ms
			// after the last change.
			updateChartTimer.Enabled = false;
			updateChartTimer.Enabled = true;
		}

		private void updateChartTimer_Tick(object sender, EventArgs e)
		{
			// The timer is one-shot. Only a load that UpdateChart could not start turns it back
			// on.
			updateChartTimer.Enabled = false;
			UpdateChart();
		}

		private void StartEditing(object sender, SubItemEventArgs e)
		{
			// The colour column is edited with the colour button, preset to the cell's colour. The
			// name and value columns use the text box.
			if (e.SubItem == 2)
			{
				colorEditor.SelectedColor = e.Item.SubItems[e.SubItem].BackColor;
				data.StartEditing(colorEditor, e.Item, e.SubItem);
			}
			else
			{
				data.StartEditing(textEditor, e.Item, e.SubItem);
			}
		}
		private void EndDataEditing(object sender, SubItemEndEditingEventArgs e)
		{
			if (e.SubItem == 2)
			{
				// The colour cell shows no text, only its BackColor, which UpdateChart reads.
				e.DisplayText = string.Empty;
				e.Item.SubItems[e.SubItem].BackColor = colorEditor.SelectedColor;
			}
		}

		private void InsertNewRow(object sender, EventArgs e)
		{
			// UseItemStyleForSubItems is false so the colour cell's own BackColor is shown. A new
			// row has empty values and a dark orange colour.
			var newItem = new ListViewItem(ml.ml_string(37, "Nombre")) {UseItemStyleForSubItems = false};
			newItem.SubItems.Add(new ListViewItem.ListViewSubItem());
			newItem.SubItems.Add(new ListViewItem.ListViewSubItem{BackColor = Color.DarkOrange});
			data.Items.Add(newItem);
			UpdateChart();
		}

		private void UpdateEditButtons(object sender, EventArgs e)
		{
			// DeleteRow reads SelectedIndices[0], so removal is enabled only while a row is
			// selected.
			bRemoveRow.Enabled = (data.SelectedItems.Count > 0);
		}

		private void DeleteRow(object sender, EventArgs e)
		{
			data.Items.RemoveAt(data.SelectedIndices[0]);
			UpdateChart();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void bAccept_Click(object sender, EventArgs e)
		{
			_workspace.CurrentEditor.InsertImage(_chart.GetUrl(), string.Format(ml.ml_string(472, "Gráfico {0}: {1}"), cChartType.SelectedItem, title.Text), null, false);
			Close();
		}

		private static string ColorToRGB(Color c)
		{
			// ToArgb in hex is AARRGGBB. Dropping two characters removes alpha, e.g. DarkOrange FF
			// FF8C00 gives "FF8C00".
			return c.ToArgb().ToString("X8").Substring(2);
		}

		private void pictureBox_SizeChanged(object sender, EventArgs e)
		{
			// Centres the image in the panel. AutoScrollMinSize lets the panel scroll when the
			// image is larger.
			int x = (kryptonPanel.Width / 2) - (pictureBox.Width / 2);
			int y = (kryptonPanel.Height / 2) - (pictureBox.Height / 2);
			pictureBox.Location = new Point(x, y);
			kryptonPanel.AutoScrollMinSize = pictureBox.Size;
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cChartType;
		private ComponentFactory.Krypton.Toolkit.KryptonColorButton bBackColor;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cShowLegend;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox title;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cShowGrid;
		private System.Windows.Forms.EditableListView data;
		private ComponentFactory.Krypton.Toolkit.KryptonButton bAddRow;
		private ComponentFactory.Krypton.Toolkit.KryptonButton bRemoveRow;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox textEditor;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown chartWidth;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown chartHeight;
		private ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton bAccept;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cShowAxis;
		private ComponentFactory.Krypton.Toolkit.KryptonColorButton colorEditor;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
		private System.Windows.Forms.Timer updateChartTimer;
		private ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel chartUrl;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Loads the localized texts and two starting rows from resources. It wires every setting
		/// to the debounce handler and limits width and height to 1–1000, with a default of
		/// 250×150.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ColumnHeader columnName;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart));
			this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.cChartType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.bBackColor = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
			this.cShowLegend = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.title = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cShowGrid = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.data = new System.Windows.Forms.EditableListView();
			this.bAddRow = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bRemoveRow = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.textEditor = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.chartWidth = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.chartHeight = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.cShowAxis = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.colorEditor = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
			this.updateChartTimer = new System.Windows.Forms.Timer(this.components);
			this.chartUrl = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
			columnName = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnValue = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnColor = new System.Windows.Forms.ColumnHeader();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelSettings = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelData = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelWidth = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			ComponentFactory.Krypton.Toolkit.KryptonLabel labelHeight = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
			this.kryptonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cChartType)).BeginInit();
			this.SuspendLayout();
			// 
			// columnName
			// 
			resources.ApplyResources(columnName, "columnName");
			// 
			// columnValue
			// 
			resources.ApplyResources(columnValue, "columnValue");
			// 
			// columnColor
			// 
			resources.ApplyResources(columnColor, "columnColor");
			// 
			// labelSettings
			// 
			resources.ApplyResources(labelSettings, "labelSettings");
			labelSettings.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.SuperTip;
			labelSettings.Name = "labelSettings";
			labelSettings.Values.ExtraText = resources.GetString("labelSettings.Values.ExtraText");
			labelSettings.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelSettings.Values.ImageTransparentColor")));
			labelSettings.Values.Text = resources.GetString("labelSettings.Values.Text");
			// 
			// labelData
			// 
			resources.ApplyResources(labelData, "labelData");
			labelData.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.SuperTip;
			labelData.Name = "labelData";
			labelData.Values.ExtraText = resources.GetString("labelData.Values.ExtraText");
			labelData.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelData.Values.ImageTransparentColor")));
			labelData.Values.Text = resources.GetString("labelData.Values.Text");
			// 
			// labelType
			// 
			resources.ApplyResources(labelType, "labelType");
			labelType.Name = "labelType";
			labelType.Values.ExtraText = resources.GetString("labelType.Values.ExtraText");
			labelType.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelType.Values.ImageTransparentColor")));
			labelType.Values.Text = resources.GetString("labelType.Values.Text");
			// 
			// labelTitle
			// 
			resources.ApplyResources(labelTitle, "labelTitle");
			labelTitle.Name = "labelTitle";
			labelTitle.Values.ExtraText = resources.GetString("labelTitle.Values.ExtraText");
			labelTitle.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelTitle.Values.ImageTransparentColor")));
			labelTitle.Values.Text = resources.GetString("labelTitle.Values.Text");
			// 
			// labelWidth
			// 
			resources.ApplyResources(labelWidth, "labelWidth");
			labelWidth.Name = "labelWidth";
			labelWidth.Values.ExtraText = resources.GetString("labelWidth.Values.ExtraText");
			labelWidth.Values.Image = global::Chuletas.Properties.Resources.size_width;
			labelWidth.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelWidth.Values.ImageTransparentColor")));
			labelWidth.Values.Text = resources.GetString("labelWidth.Values.Text");
			// 
			// labelHeight
			// 
			resources.ApplyResources(labelHeight, "labelHeight");
			labelHeight.Name = "labelHeight";
			labelHeight.Values.ExtraText = resources.GetString("labelHeight.Values.ExtraText");
			labelHeight.Values.Image = global::Chuletas.Properties.Resources.size_height;
			labelHeight.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelHeight.Values.ImageTransparentColor")));
			labelHeight.Values.Text = resources.GetString("labelHeight.Values.Text");
			// 
			// kryptonPanel
			// 
			resources.ApplyResources(this.kryptonPanel, "kryptonPanel");
			this.kryptonPanel.Controls.Add(this.pictureBox);
			this.kryptonPanel.Name = "kryptonPanel";
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox.InitialImage = global::Chuletas.Properties.Resources.progress_circle;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			this.pictureBox.SizeChanged += new System.EventHandler(this.pictureBox_SizeChanged);
			// 
			// cChartType
			// 
			resources.ApplyResources(this.cChartType, "cChartType");
			this.cChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cChartType.DropDownWidth = 121;
			this.cChartType.Items.AddRange(new object[] {
			resources.GetString("cChartType.Items"),
			resources.GetString("cChartType.Items1"),
			resources.GetString("cChartType.Items2"),
			resources.GetString("cChartType.Items3"),
			resources.GetString("cChartType.Items4"),
			resources.GetString("cChartType.Items5")});
			this.cChartType.Name = "cChartType";
			this.cChartType.SelectedIndexChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// bBackColor
			// 
			resources.ApplyResources(this.bBackColor, "bBackColor");
			this.bBackColor.Name = "bBackColor";
			this.bBackColor.SelectedColor = System.Drawing.Color.White;
			this.bBackColor.Splitter = false;
			this.bBackColor.Strings.MoreColors = resources.GetString("bBackColor.Strings.MoreColors");
			this.bBackColor.Strings.NoColor = resources.GetString("bBackColor.Strings.NoColor");
			this.bBackColor.Strings.RecentColors = resources.GetString("bBackColor.Strings.RecentColors");
			this.bBackColor.Strings.StandardColors = resources.GetString("bBackColor.Strings.StandardColors");
			this.bBackColor.Strings.ThemeColors = resources.GetString("bBackColor.Strings.ThemeColors");
			this.bBackColor.Values.ExtraText = resources.GetString("bBackColor.Values.ExtraText");
			this.bBackColor.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bBackColor.Values.ImageTransparentColor")));
			this.bBackColor.Values.Text = resources.GetString("bBackColor.Values.Text");
			this.bBackColor.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.UpdateChartEventHandler);
			// 
			// cShowLegend
			// 
			resources.ApplyResources(this.cShowLegend, "cShowLegend");
			this.cShowLegend.Checked = true;
			this.cShowLegend.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cShowLegend.Name = "cShowLegend";
			this.cShowLegend.Values.ExtraText = resources.GetString("cShowLegend.Values.ExtraText");
			this.cShowLegend.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cShowLegend.Values.ImageTransparentColor")));
			this.cShowLegend.Values.Text = resources.GetString("cShowLegend.Values.Text");
			this.cShowLegend.CheckedChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// title
			// 
			resources.ApplyResources(this.title, "title");
			this.title.Name = "title";
			this.title.TextChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// cShowGrid
			// 
			resources.ApplyResources(this.cShowGrid, "cShowGrid");
			this.cShowGrid.Name = "cShowGrid";
			this.cShowGrid.Values.ExtraText = resources.GetString("cShowGrid.Values.ExtraText");
			this.cShowGrid.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cShowGrid.Values.ImageTransparentColor")));
			this.cShowGrid.Values.Text = resources.GetString("cShowGrid.Values.Text");
			this.cShowGrid.CheckedChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// data
			// 
			resources.ApplyResources(this.data, "data");
			this.data.AllowColumnReorder = true;
			this.data.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			columnName,
			columnValue,
			columnColor});
			this.data.DoubleClickActivation = false;
			this.data.FullRowSelect = true;
			this.data.GridLines = true;
			this.data.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			((System.Windows.Forms.ListViewItem)(resources.GetObject("data.Items"))),
			((System.Windows.Forms.ListViewItem)(resources.GetObject("data.Items1")))});
			this.data.MultiSelect = false;
			this.data.Name = "data";
			this.data.UseCompatibleStateImageBehavior = false;
			this.data.View = System.Windows.Forms.View.Details;
			this.data.SubItemClicked += new System.Windows.Forms.SubItemEventHandler(this.StartEditing);
			this.data.SubItemEndEditing += new System.Windows.Forms.SubItemEndEditingEventHandler(this.EndDataEditing);
			this.data.SubItemEdited += new System.Windows.Forms.SubItemEndEditingEventHandler(this.UpdateChartEventHandler);
			this.data.SelectedIndexChanged += new System.EventHandler(this.UpdateEditButtons);
			// 
			// bAddRow
			// 
			resources.ApplyResources(this.bAddRow, "bAddRow");
			this.bAddRow.Name = "bAddRow";
			this.bAddRow.Values.ExtraText = resources.GetString("bAddRow.Values.ExtraText");
			this.bAddRow.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bAddRow.Values.ImageTransparentColor")));
			this.bAddRow.Values.Text = resources.GetString("bAddRow.Values.Text");
			this.bAddRow.Click += new System.EventHandler(this.InsertNewRow);
			// 
			// bRemoveRow
			// 
			resources.ApplyResources(this.bRemoveRow, "bRemoveRow");
			this.bRemoveRow.Name = "bRemoveRow";
			this.bRemoveRow.Values.ExtraText = resources.GetString("bRemoveRow.Values.ExtraText");
			this.bRemoveRow.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bRemoveRow.Values.ImageTransparentColor")));
			this.bRemoveRow.Values.Text = resources.GetString("bRemoveRow.Values.Text");
			this.bRemoveRow.Click += new System.EventHandler(this.DeleteRow);
			// 
			// textEditor
			// 
			resources.ApplyResources(this.textEditor, "textEditor");
			this.textEditor.Name = "textEditor";
			// 
			// chartWidth
			// 
			resources.ApplyResources(this.chartWidth, "chartWidth");
			this.chartWidth.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.chartWidth.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.chartWidth.Name = "chartWidth";
			this.chartWidth.Value = new decimal(new int[] {
			250,
			0,
			0,
			0});
			this.chartWidth.ValueChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// chartHeight
			// 
			resources.ApplyResources(this.chartHeight, "chartHeight");
			this.chartHeight.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.chartHeight.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.chartHeight.Name = "chartHeight";
			this.chartHeight.Value = new decimal(new int[] {
			150,
			0,
			0,
			0});
			this.chartHeight.ValueChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// bCancel
			// 
			resources.ApplyResources(this.bCancel, "bCancel");
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Name = "bCancel";
			this.bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
			this.bCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor")));
			this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bAccept
			// 
			resources.ApplyResources(this.bAccept, "bAccept");
			this.bAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAccept.Name = "bAccept";
			this.bAccept.Values.ExtraText = resources.GetString("bAccept.Values.ExtraText");
			this.bAccept.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bAccept.Values.ImageTransparentColor")));
			this.bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
			this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
			// 
			// cShowAxis
			// 
			resources.ApplyResources(this.cShowAxis, "cShowAxis");
			this.cShowAxis.Name = "cShowAxis";
			this.cShowAxis.Values.ExtraText = resources.GetString("cShowAxis.Values.ExtraText");
			this.cShowAxis.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cShowAxis.Values.ImageTransparentColor")));
			this.cShowAxis.Values.Text = resources.GetString("cShowAxis.Values.Text");
			this.cShowAxis.CheckedChanged += new System.EventHandler(this.UpdateChartEventHandler);
			// 
			// colorEditor
			// 
			resources.ApplyResources(this.colorEditor, "colorEditor");
			this.colorEditor.Name = "colorEditor";
			this.colorEditor.SelectedColor = System.Drawing.Color.RosyBrown;
			this.colorEditor.SelectedRect = new System.Drawing.Rectangle(0, 0, 15, 20);
			this.colorEditor.Splitter = false;
			this.colorEditor.Strings.MoreColors = resources.GetString("colorEditor.Strings.MoreColors");
			this.colorEditor.Strings.NoColor = resources.GetString("colorEditor.Strings.NoColor");
			this.colorEditor.Strings.RecentColors = resources.GetString("colorEditor.Strings.RecentColors");
			this.colorEditor.Strings.StandardColors = resources.GetString("colorEditor.Strings.StandardColors");
			this.colorEditor.Strings.ThemeColors = resources.GetString("colorEditor.Strings.ThemeColors");
			this.colorEditor.Values.ExtraText = resources.GetString("colorEditor.Values.ExtraText");
			this.colorEditor.Values.Image = global::Chuletas.Properties.Resources.text_color;
			this.colorEditor.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("colorEditor.Values.ImageTransparentColor")));
			this.colorEditor.Values.Text = resources.GetString("colorEditor.Values.Text");
			// 
			// updateChartTimer
			// 
			this.updateChartTimer.Interval = 500;
			this.updateChartTimer.Tick += new System.EventHandler(this.updateChartTimer_Tick);
			// 
			// chartUrl
			// 
			resources.ApplyResources(this.chartUrl, "chartUrl");
			this.chartUrl.Name = "chartUrl";
			this.chartUrl.ShowIcon = true;
			this.chartUrl.Url = null;
			// 
			// Chart
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartUrl);
			this.Controls.Add(this.colorEditor);
			this.Controls.Add(this.cShowAxis);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bAccept);
			this.Controls.Add(this.kryptonPanel);
			this.Controls.Add(this.chartHeight);
			this.Controls.Add(this.chartWidth);
			this.Controls.Add(labelHeight);
			this.Controls.Add(labelWidth);
			this.Controls.Add(this.textEditor);
			this.Controls.Add(this.bRemoveRow);
			this.Controls.Add(this.bAddRow);
			this.Controls.Add(this.data);
			this.Controls.Add(this.cShowGrid);
			this.Controls.Add(this.title);
			this.Controls.Add(labelTitle);
			this.Controls.Add(this.cShowLegend);
			this.Controls.Add(this.bBackColor);
			this.Controls.Add(this.cChartType);
			this.Controls.Add(labelType);
			this.Controls.Add(labelData);
			this.Controls.Add(labelSettings);
			this.Name = "Chart";
			this.TitleImage = global::Chuletas.Properties.Resources.insert_chart;
			this.UseGlass = true;
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
			this.kryptonPanel.ResumeLayout(false);
			this.kryptonPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cChartType)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
