/*
 * Shows two drop-down lists of display texts and returns the internal value mapped to each chosen
 * text. The maps are static: the first panel fills them, and every later instance shares them. The
 * constructor fills both lists and selects their first entries, so the getters always have a
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class SelectionPanel : BasePanel
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label firstLabel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.ComboBox firstComboBox;
    private System.Windows.Forms.Label secondLabel;
    private System.Windows.Forms.ComboBox secondComboBox;

    /// <summary>
    /// Display text maps to the returned value; one pair of maps serves all instances.
    /// </summary>
    private static Dictionary<string, string> s_FirstOptions = new Dictionary<string, string>();
    private static Dictionary<string, string> s_SecondOptions = new Dictionary<string, string>();

    public SelectionPanel()
    {
        InitializeComponent();
        FillOptions();

        firstComboBox.Items.Clear();
        foreach (string key in s_FirstOptions.Keys)
        {
            firstComboBox.Items.Add(key);
        }
        // Selecting index 0 needs at least one entry, which FillOptions has just ensured.
        firstComboBox.SelectedIndex = 0;

        secondComboBox.Items.Clear();
        foreach (string key in s_SecondOptions.Keys)
        {
            secondComboBox.Items.Add(key);
        }
        secondComboBox.SelectedIndex = 0;

        SetInitialFolder(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
    }

    public string GetFirstValue()
    {
        // The list style is DropDownList, so the selected item is always one of the map's keys.
        return s_FirstOptions[(string)firstComboBox.SelectedItem];
    }

    public string GetSecondValue()
    {
        return s_SecondOptions[(string)secondComboBox.SelectedItem];
    }

    private void FillOptions()
    {
        // The maps are filled only while empty, so later panels reuse the entries instead of
        // adding duplicate keys, which Dictionary.Add would reject with an exception.
        if (s_FirstOptions.Count == 0)
        {
            s_FirstOptions.Add("Option A", "optionA");
            s_FirstOptions.Add("Option B", "optionB");
            s_FirstOptions.Add("Option C", "optionC");
            s_FirstOptions.Add("Option D", "optionD");
            s_FirstOptions.Add("Option E", "optionE");
        }
        if (s_SecondOptions.Count == 0)
        {
            s_SecondOptions.Add("Choice 1", "choice1");
            s_SecondOptions.Add("Choice 2", "choice2");
            s_SecondOptions.Add("Choice 3", "choice3");
            s_SecondOptions.Add("Choice 4", "choice4");
        }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.firstLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.firstComboBox = new System.Windows.Forms.ComboBox();
        this.secondLabel = new System.Windows.Forms.Label();
        this.secondComboBox = new System.Windows.Forms.ComboBox();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // firstLabel
        // 
        this.firstLabel.AutoSize = true;
        this.firstLabel.Location = new System.Drawing.Point(3, 0);
        this.firstLabel.Name = "firstLabel";
        this.firstLabel.Size = new System.Drawing.Size(76, 13);
        this.firstLabel.TabIndex = 0;
        this.firstLabel.Text = "First option:";
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 1;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.firstLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.firstComboBox, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.secondLabel, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.secondComboBox, 0, 3);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 5;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(104, 97);
        this.tableLayoutPanel.TabIndex = 4;
        // 
        // firstComboBox
        // 
        this.firstComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.firstComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.firstComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.firstComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.firstComboBox.FormattingEnabled = true;
        this.firstComboBox.Location = new System.Drawing.Point(3, 16);
        this.firstComboBox.Name = "firstComboBox";
        this.firstComboBox.Size = new System.Drawing.Size(98, 21);
        this.firstComboBox.TabIndex = 1;
        // 
        // secondLabel
        // 
        this.secondLabel.AutoSize = true;
        this.secondLabel.Location = new System.Drawing.Point(3, 53);
        this.secondLabel.Margin = new System.Windows.Forms.Padding(3, 13, 3, 0);
        this.secondLabel.Name = "secondLabel";
        this.secondLabel.Size = new System.Drawing.Size(89, 13);
        this.secondLabel.TabIndex = 0;
        this.secondLabel.Text = "Second option:";
        // 
        // secondComboBox
        // 
        this.secondComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.secondComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.secondComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.secondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.secondComboBox.FormattingEnabled = true;
        this.secondComboBox.Location = new System.Drawing.Point(3, 69);
        this.secondComboBox.Name = "secondComboBox";
        this.secondComboBox.Size = new System.Drawing.Size(98, 21);
        this.secondComboBox.TabIndex = 1;
        // 
        // SelectionPanel
        // 
        this.Controls.Add(this.tableLayoutPanel);
        this.SetCaption("Options");
        this.SetResizable(false);
        this.SetDescription("Select the options.");
        this.SetAcceptText("OK");
        this.SetCancelText("Cancel");
        this.SetHint("Choose one entry in each list.");
        this.SetDialogResultKind(DialogResultKind.Accept);
        this.Name = "SelectionPanel";
        this.Padding = new System.Windows.Forms.Padding(10);
        this.Size = new System.Drawing.Size(124, 117);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
