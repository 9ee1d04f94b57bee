namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : System.Windows.Forms.Form
    {    
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicTrendingDefaults));
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem79 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem80 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem81 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem82 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem83 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem84 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem76 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem77 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem78 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem73 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem74 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem75 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem70 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem71 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem72 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem85 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem86 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem87 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem88 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem89 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem90 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem91 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem92 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem93 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem94 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem95 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem96 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.ucpBackColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpBackColor, "ucpBackColor");
            this.ucpBackColor.Name = "ucpBackColor";

            resources.ApplyResources(this.optAllMes, "optAllMes");
            this.optAllMes.Name = "optAllMes";
            this.optAllMes.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.optMostRecent, "optMostRecent");
            this.optMostRecent.Name = "optMostRecent";
            this.optMostRecent.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";

            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";

            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";

            this.ultraTabPageControl2.Controls.Add(this.ultraPanel1);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelAll);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelHumidity);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelTemperature);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelRPM);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelMFL);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelUS);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelAccelero);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";

            this.ultraPanel1.ClientArea.Controls.Add(this.uceSensorGroup);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraLabel54);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";

            this.uceSensorGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.uceSensorGroup, "uceSensorGroup");
            this.uceSensorGroup.Name = "uceSensorGroup";
            this.uceSensorGroup.SelectionChanged += new System.EventHandler(this.uceSensorGroup_SelectionChanged);

            resources.ApplyResources(this.ultraLabel54, "ultraLabel54");
            this.ultraLabel54.Name = "ultraLabel54";

            this.ultraPanelAll.ClientArea.Controls.Add(this.groupBox1);
            this.ultraPanelAll.ClientArea.Controls.Add(this.ucShowAlarm);
            this.ultraPanelAll.ClientArea.Controls.Add(this.ucShowEvents);
            resources.ApplyResources(this.ultraPanelAll, "ultraPanelAll");
            this.ultraPanelAll.Name = "ultraPanelAll";

            this.groupBox1.Controls.Add(this.ucXLineStyle);
            this.groupBox1.Controls.Add(this.ucXMinorGrid);
            this.groupBox1.Controls.Add(this.ucXMajorGrid);
            this.groupBox1.Controls.Add(this.ultraLabel3);
            this.groupBox1.Controls.Add(this.nXThikness);
            this.groupBox1.Controls.Add(this.ultraLabel2);
            this.groupBox1.Controls.Add(this.ucpXLineColor);
            this.groupBox1.Controls.Add(this.ultraLabel1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            this.ucXLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucXLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem16.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem16, "valueListItem16");
            valueListItem16.ForceApplyResources = "";
            valueListItem17.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem17, "valueListItem17");
            valueListItem17.ForceApplyResources = "";
            valueListItem18.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem18, "valueListItem18");
            valueListItem18.ForceApplyResources = "";
            this.ucXLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem16,
                valueListItem17,
                valueListItem18});
            resources.ApplyResources(this.ucXLineStyle, "ucXLineStyle");
            this.ucXLineStyle.Name = "ucXLineStyle";

            this.ucXMinorGrid.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucXMinorGrid, "ucXMinorGrid");
            this.ucXMinorGrid.Name = "ucXMinorGrid";

            this.ucXMajorGrid.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucXMajorGrid, "ucXMajorGrid");
            this.ucXMajorGrid.Name = "ucXMajorGrid";

            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";

            resources.ApplyResources(this.nXThikness, "nXThikness");
            this.nXThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nXThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nXThikness.Name = "nXThikness";
            this.nXThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";

            this.ucpXLineColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpXLineColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpXLineColor, "ucpXLineColor");
            this.ucpXLineColor.Name = "ucpXLineColor";

            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";

            this.ucShowAlarm.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowAlarm, "ucShowAlarm");
            this.ucShowAlarm.Name = "ucShowAlarm";

            this.ucShowEvents.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowEvents, "ucShowEvents");
            this.ucShowEvents.Name = "ucShowEvents";

            this.ultraPanelHumidity.ClientArea.Controls.Add(this.groupBox14);
            this.ultraPanelHumidity.ClientArea.Controls.Add(this.groupBox13);
            resources.ApplyResources(this.ultraPanelHumidity, "ultraPanelHumidity");
            this.ultraPanelHumidity.Name = "ultraPanelHumidity";

            this.groupBox14.Controls.Add(this.unMainHumDryTempY);
            this.groupBox14.Controls.Add(this.ucMainHumDryTempY);
            this.groupBox14.Controls.Add(this.ucHumDryTempLineStyle);
            this.groupBox14.Controls.Add(this.ucHumDryTempMinor);
            this.groupBox14.Controls.Add(this.ucHumDryTempMajor);
            this.groupBox14.Controls.Add(this.ucShowHumDryTemp);
            this.groupBox14.Controls.Add(this.ultraLabel42);
            this.groupBox14.Controls.Add(this.nHumDryTempThikness);
            this.groupBox14.Controls.Add(this.ultraLabel43);
            this.groupBox14.Controls.Add(this.ucpHumDryTempColor);
            this.groupBox14.Controls.Add(this.ultraLabel44);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;

            resources.ApplyResources(this.unMainHumDryTempY, "unMainHumDryTempY");
            this.unMainHumDryTempY.MinValue = 0;
            this.unMainHumDryTempY.Name = "unMainHumDryTempY";
            this.unMainHumDryTempY.PromptChar = ' ';

            this.ucMainHumDryTempY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainHumDryTempY, "ucMainHumDryTempY");
            this.ucMainHumDryTempY.Name = "ucMainHumDryTempY";

            this.ucHumDryTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucHumDryTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem79.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem79, "valueListItem79");
            valueListItem79.ForceApplyResources = "";
            valueListItem80.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem80, "valueListItem80");
            valueListItem80.ForceApplyResources = "";
            valueListItem81.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem81, "valueListItem81");
            valueListItem81.ForceApplyResources = "";
            this.ucHumDryTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem79,
            valueListItem80,
            valueListItem81});
            resources.ApplyResources(this.ucHumDryTempLineStyle, "ucHumDryTempLineStyle");
            this.ucHumDryTempLineStyle.Name = "ucHumDryTempLineStyle";

            this.ucHumDryTempMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucHumDryTempMinor, "ucHumDryTempMinor");
            this.ucHumDryTempMinor.Name = "ucHumDryTempMinor";

            this.ucHumDryTempMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucHumDryTempMajor, "ucHumDryTempMajor");
            this.ucHumDryTempMajor.Name = "ucHumDryTempMajor";

            appearance10.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.ucShowHumDryTemp.Appearance = appearance10;
            this.ucShowHumDryTemp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowHumDryTemp, "ucShowHumDryTemp");
            this.ucShowHumDryTemp.Name = "ucShowHumDryTemp";

            resources.ApplyResources(this.ultraLabel42, "ultraLabel42");
            this.ultraLabel42.Name = "ultraLabel42";

            resources.ApplyResources(this.nHumDryTempThikness, "nHumDryTempThikness");
            this.nHumDryTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nHumDryTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nHumDryTempThikness.Name = "nHumDryTempThikness";
            this.nHumDryTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel43, "ultraLabel43");
            this.ultraLabel43.Name = "ultraLabel43";

            this.ucpHumDryTempColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpHumDryTempColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpHumDryTempColor, "ucpHumDryTempColor");
            this.ucpHumDryTempColor.Name = "ucpHumDryTempColor";

            resources.ApplyResources(this.ultraLabel44, "ultraLabel44");
            this.ultraLabel44.Name = "ultraLabel44";

            this.groupBox13.Controls.Add(this.unMainHumRelHumY);
            this.groupBox13.Controls.Add(this.ucMainHumRelHumY);
            this.groupBox13.Controls.Add(this.ucHumRelHumLineStyle);
            this.groupBox13.Controls.Add(this.ucHumRelHumMinor);
            this.groupBox13.Controls.Add(this.ucHumRelHumMajor);
            this.groupBox13.Controls.Add(this.ucShowHumRelHum);
            this.groupBox13.Controls.Add(this.ultraLabel39);
            this.groupBox13.Controls.Add(this.nHumRelHumThikness);
            this.groupBox13.Controls.Add(this.ultraLabel40);
            this.groupBox13.Controls.Add(this.ucpHumRelHumColor);
            this.groupBox13.Controls.Add(this.ultraLabel41);
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;

            resources.ApplyResources(this.unMainHumRelHumY, "unMainHumRelHumY");
            this.unMainHumRelHumY.MinValue = 0;
            this.unMainHumRelHumY.Name = "unMainHumRelHumY";
            this.unMainHumRelHumY.PromptChar = ' ';

            this.ucMainHumRelHumY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainHumRelHumY, "ucMainHumRelHumY");
            this.ucMainHumRelHumY.Name = "ucMainHumRelHumY";

            this.ucHumRelHumLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucHumRelHumLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem82.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem82, "valueListItem82");
            valueListItem82.ForceApplyResources = "";
            valueListItem83.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem83, "valueListItem83");
            valueListItem83.ForceApplyResources = "";
            valueListItem84.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem84, "valueListItem84");
            valueListItem84.ForceApplyResources = "";
            this.ucHumRelHumLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem82,
            valueListItem83,
            valueListItem84});
            resources.ApplyResources(this.ucHumRelHumLineStyle, "ucHumRelHumLineStyle");
            this.ucHumRelHumLineStyle.Name = "ucHumRelHumLineStyle";

            this.ucHumRelHumMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucHumRelHumMinor, "ucHumRelHumMinor");
            this.ucHumRelHumMinor.Name = "ucHumRelHumMinor";

            this.ucHumRelHumMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucHumRelHumMajor, "ucHumRelHumMajor");
            this.ucHumRelHumMajor.Name = "ucHumRelHumMajor";

            appearance11.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            this.ucShowHumRelHum.Appearance = appearance11;
            this.ucShowHumRelHum.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowHumRelHum, "ucShowHumRelHum");
            this.ucShowHumRelHum.Name = "ucShowHumRelHum";

            resources.ApplyResources(this.ultraLabel39, "ultraLabel39");
            this.ultraLabel39.Name = "ultraLabel39";

            resources.ApplyResources(this.nHumRelHumThikness, "nHumRelHumThikness");
            this.nHumRelHumThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nHumRelHumThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nHumRelHumThikness.Name = "nHumRelHumThikness";
            this.nHumRelHumThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel40, "ultraLabel40");
            this.ultraLabel40.Name = "ultraLabel40";

            this.ucpHumRelHumColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpHumRelHumColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpHumRelHumColor, "ucpHumRelHumColor");
            this.ucpHumRelHumColor.Name = "ucpHumRelHumColor";

            resources.ApplyResources(this.ultraLabel41, "ultraLabel41");
            this.ultraLabel41.Name = "ultraLabel41";

            this.ultraPanelTemperature.ClientArea.Controls.Add(this.groupBox15);
            resources.ApplyResources(this.ultraPanelTemperature, "ultraPanelTemperature");
            this.ultraPanelTemperature.Name = "ultraPanelTemperature";

            this.groupBox15.Controls.Add(this.unMainTempValueY);
            this.groupBox15.Controls.Add(this.ucMainTempValueY);
            this.groupBox15.Controls.Add(this.ucTempLineStyle);
            this.groupBox15.Controls.Add(this.ucTempValueMinor);
            this.groupBox15.Controls.Add(this.ucTempValueMajor);
            this.groupBox15.Controls.Add(this.ucShowTempValue);
            this.groupBox15.Controls.Add(this.ultraLabel45);
            this.groupBox15.Controls.Add(this.nTempThikness);
            this.groupBox15.Controls.Add(this.ultraLabel46);
            this.groupBox15.Controls.Add(this.ucpTempValueColor);
            this.groupBox15.Controls.Add(this.ultraLabel47);
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;

            resources.ApplyResources(this.unMainTempValueY, "unMainTempValueY");
            this.unMainTempValueY.MinValue = 0;
            this.unMainTempValueY.Name = "unMainTempValueY";
            this.unMainTempValueY.PromptChar = ' ';

            this.ucMainTempValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainTempValueY, "ucMainTempValueY");
            this.ucMainTempValueY.Name = "ucMainTempValueY";

            this.ucTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem76.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem76, "valueListItem76");
            valueListItem76.ForceApplyResources = "";
            valueListItem77.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem77, "valueListItem77");
            valueListItem77.ForceApplyResources = "";
            valueListItem78.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem78, "valueListItem78");
            valueListItem78.ForceApplyResources = "";
            this.ucTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem76,
            valueListItem77,
            valueListItem78});
            resources.ApplyResources(this.ucTempLineStyle, "ucTempLineStyle");
            this.ucTempLineStyle.Name = "ucTempLineStyle";

            this.ucTempValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucTempValueMinor, "ucTempValueMinor");
            this.ucTempValueMinor.Name = "ucTempValueMinor";

            this.ucTempValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucTempValueMajor, "ucTempValueMajor");
            this.ucTempValueMajor.Name = "ucTempValueMajor";

            appearance12.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            this.ucShowTempValue.Appearance = appearance12;
            this.ucShowTempValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowTempValue, "ucShowTempValue");
            this.ucShowTempValue.Name = "ucShowTempValue";

            resources.ApplyResources(this.ultraLabel45, "ultraLabel45");
            this.ultraLabel45.Name = "ultraLabel45";

            resources.ApplyResources(this.nTempThikness, "nTempThikness");
            this.nTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nTempThikness.Name = "nTempThikness";
            this.nTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel46, "ultraLabel46");
            this.ultraLabel46.Name = "ultraLabel46";

            this.ucpTempValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpTempValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpTempValueColor, "ucpTempValueColor");
            this.ucpTempValueColor.Name = "ucpTempValueColor";

            resources.ApplyResources(this.ultraLabel47, "ultraLabel47");
            this.ultraLabel47.Name = "ultraLabel47";

            this.ultraPanelRPM.ClientArea.Controls.Add(this.groupBox16);
            resources.ApplyResources(this.ultraPanelRPM, "ultraPanelRPM");
            this.ultraPanelRPM.Name = "ultraPanelRPM";

            this.groupBox16.Controls.Add(this.unMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucRPMLineStyle);
            this.groupBox16.Controls.Add(this.ucRPMValueMinor);
            this.groupBox16.Controls.Add(this.ucRPMValueMajor);
            this.groupBox16.Controls.Add(this.ucShowRPMValue);
            this.groupBox16.Controls.Add(this.ultraLabel48);
            this.groupBox16.Controls.Add(this.nRPMThikness);
            this.groupBox16.Controls.Add(this.ultraLabel49);
            this.groupBox16.Controls.Add(this.ucpRPMValueColor);
            this.groupBox16.Controls.Add(this.ultraLabel50);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;

            resources.ApplyResources(this.unMainRPMValueY, "unMainRPMValueY");
            this.unMainRPMValueY.MinValue = 0;
            this.unMainRPMValueY.Name = "unMainRPMValueY";
            this.unMainRPMValueY.PromptChar = ' ';

            this.ucMainRPMValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainRPMValueY, "ucMainRPMValueY");
            this.ucMainRPMValueY.Name = "ucMainRPMValueY";

            this.ucRPMLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucRPMLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem73.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem73, "valueListItem73");
            valueListItem73.ForceApplyResources = "";
            valueListItem74.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem74, "valueListItem74");
            valueListItem74.ForceApplyResources = "";
            valueListItem75.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem75, "valueListItem75");
            valueListItem75.ForceApplyResources = "";
            this.ucRPMLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem73,
            valueListItem74,
            valueListItem75});
            resources.ApplyResources(this.ucRPMLineStyle, "ucRPMLineStyle");
            this.ucRPMLineStyle.Name = "ucRPMLineStyle";

            this.ucRPMValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucRPMValueMinor, "ucRPMValueMinor");
            this.ucRPMValueMinor.Name = "ucRPMValueMinor";

            this.ucRPMValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucRPMValueMajor, "ucRPMValueMajor");
            this.ucRPMValueMajor.Name = "ucRPMValueMajor";

            appearance13.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            this.ucShowRPMValue.Appearance = appearance13;
            this.ucShowRPMValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowRPMValue, "ucShowRPMValue");
            this.ucShowRPMValue.Name = "ucShowRPMValue";

            resources.ApplyResources(this.ultraLabel48, "ultraLabel48");
            this.ultraLabel48.Name = "ultraLabel48";

            resources.ApplyResources(this.nRPMThikness, "nRPMThikness");
            this.nRPMThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nRPMThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nRPMThikness.Name = "nRPMThikness";
            this.nRPMThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel49, "ultraLabel49");
            this.ultraLabel49.Name = "ultraLabel49";

            this.ucpRPMValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpRPMValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpRPMValueColor, "ucpRPMValueColor");
            this.ucpRPMValueColor.Name = "ucpRPMValueColor";

            resources.ApplyResources(this.ultraLabel50, "ultraLabel50");
            this.ultraLabel50.Name = "ultraLabel50";

            this.ultraPanelMFL.ClientArea.Controls.Add(this.groupBox17);
            resources.ApplyResources(this.ultraPanelMFL, "ultraPanelMFL");
            this.ultraPanelMFL.Name = "ultraPanelMFL";

            this.groupBox17.Controls.Add(this.unMainMFLValueY);
            this.groupBox17.Controls.Add(this.ucMainMFLValueY);
            this.groupBox17.Controls.Add(this.ucMFLLineStyle);
            this.groupBox17.Controls.Add(this.ucMFLValueMinor);
            this.groupBox17.Controls.Add(this.ucMFLValueMajor);
            this.groupBox17.Controls.Add(this.ucShowMFLValue);
            this.groupBox17.Controls.Add(this.ultraLabel51);
            this.groupBox17.Controls.Add(this.nMFLThikness);
            this.groupBox17.Controls.Add(this.ultraLabel52);
            this.groupBox17.Controls.Add(this.ucpMFLValueColor);
            this.groupBox17.Controls.Add(this.ultraLabel53);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox17, "groupBox17");
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.TabStop = false;

            resources.ApplyResources(this.unMainMFLValueY, "unMainMFLValueY");
            this.unMainMFLValueY.MinValue = 0;
            this.unMainMFLValueY.Name = "unMainMFLValueY";
            this.unMainMFLValueY.PromptChar = ' ';

            this.ucMainMFLValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainMFLValueY, "ucMainMFLValueY");
            this.ucMainMFLValueY.Name = "ucMainMFLValueY";

            this.ucMFLLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucMFLLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem70.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem70, "valueListItem70");
            valueListItem70.ForceApplyResources = "";
            valueListItem71.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem71, "valueListItem71");
            valueListItem71.ForceApplyResources = "";
            valueListItem72.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem72, "valueListItem72");
            valueListItem72.ForceApplyResources = "";
            this.ucMFLLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem70,
            valueListItem71,
            valueListItem72});
            resources.ApplyResources(this.ucMFLLineStyle, "ucMFLLineStyle");
            this.ucMFLLineStyle.Name = "ucMFLLineStyle";

            this.ucMFLValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMFLValueMinor, "ucMFLValueMinor");
            this.ucMFLValueMinor.Name = "ucMFLValueMinor";

            this.ucMFLValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMFLValueMajor, "ucMFLValueMajor");
            this.ucMFLValueMajor.Name = "ucMFLValueMajor";

            appearance14.FontData.BoldAsString = resources.GetString("resource.BoldAsString4");
            this.ucShowMFLValue.Appearance = appearance14;
            this.ucShowMFLValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowMFLValue, "ucShowMFLValue");
            this.ucShowMFLValue.Name = "ucShowMFLValue";

            resources.ApplyResources(this.ultraLabel51, "ultraLabel51");
            this.ultraLabel51.Name = "ultraLabel51";

            resources.ApplyResources(this.nMFLThikness, "nMFLThikness");
            this.nMFLThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nMFLThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nMFLThikness.Name = "nMFLThikness";
            this.nMFLThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel52, "ultraLabel52");
            this.ultraLabel52.Name = "ultraLabel52";

            this.ucpMFLValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpMFLValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpMFLValueColor, "ucpMFLValueColor");
            this.ucpMFLValueColor.Name = "ucpMFLValueColor";

            resources.ApplyResources(this.ultraLabel53, "ultraLabel53");
            this.ultraLabel53.Name = "ultraLabel53";

            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox8);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox3);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox2);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.ultraPanelUS, "ultraPanelUS");
            this.ultraPanelUS.Name = "ultraPanelUS";

            this.groupBox8.Controls.Add(this.unMainUSPeakY);
            this.groupBox8.Controls.Add(this.ucMainUSPeakY);
            this.groupBox8.Controls.Add(this.ucUSPeakLineStyle);
            this.groupBox8.Controls.Add(this.ucUSPeakMinor);
            this.groupBox8.Controls.Add(this.ucUSPeakMajor);
            this.groupBox8.Controls.Add(this.ucShowUSPeak);
            this.groupBox8.Controls.Add(this.ultraLabel24);
            this.groupBox8.Controls.Add(this.nUSPeakThikness);
            this.groupBox8.Controls.Add(this.ultraLabel25);
            this.groupBox8.Controls.Add(this.ucpUSPeakColor);
            this.groupBox8.Controls.Add(this.ultraLabel26);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;

            resources.ApplyResources(this.unMainUSPeakY, "unMainUSPeakY");
            this.unMainUSPeakY.MinValue = 0;
            this.unMainUSPeakY.Name = "unMainUSPeakY";
            this.unMainUSPeakY.PromptChar = ' ';

            this.ucMainUSPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainUSPeakY, "ucMainUSPeakY");
            this.ucMainUSPeakY.Name = "ucMainUSPeakY";

            this.ucUSPeakLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucUSPeakLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem85.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem85, "valueListItem85");
            valueListItem85.ForceApplyResources = "";
            valueListItem86.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem86, "valueListItem86");
            valueListItem86.ForceApplyResources = "";
            valueListItem87.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem87, "valueListItem87");
            valueListItem87.ForceApplyResources = "";
            this.ucUSPeakLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem85,
            valueListItem86,
            valueListItem87});
            resources.ApplyResources(this.ucUSPeakLineStyle, "ucUSPeakLineStyle");
            this.ucUSPeakLineStyle.Name = "ucUSPeakLineStyle";

            this.ucUSPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSPeakMinor, "ucUSPeakMinor");
            this.ucUSPeakMinor.Name = "ucUSPeakMinor";

            this.ucUSPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSPeakMajor, "ucUSPeakMajor");
            this.ucUSPeakMajor.Name = "ucUSPeakMajor";

            appearance15.FontData.BoldAsString = resources.GetString("resource.BoldAsString5");
            this.ucShowUSPeak.Appearance = appearance15;
            this.ucShowUSPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSPeak, "ucShowUSPeak");
            this.ucShowUSPeak.Name = "ucShowUSPeak";

            resources.ApplyResources(this.ultraLabel24, "ultraLabel24");
            this.ultraLabel24.Name = "ultraLabel24";

            resources.ApplyResources(this.nUSPeakThikness, "nUSPeakThikness");
            this.nUSPeakThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSPeakThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSPeakThikness.Name = "nUSPeakThikness";
            this.nUSPeakThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel25, "ultraLabel25");
            this.ultraLabel25.Name = "ultraLabel25";

            this.ucpUSPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpUSPeakColor, "ucpUSPeakColor");
            this.ucpUSPeakColor.Name = "ucpUSPeakColor";

            resources.ApplyResources(this.ultraLabel26, "ultraLabel26");
            this.ultraLabel26.Name = "ultraLabel26";

            this.groupBox3.Controls.Add(this.unMainUSCrestY);
            this.groupBox3.Controls.Add(this.ucMainUSCrestY);
            this.groupBox3.Controls.Add(this.ucUSCrestLineStyle);
            this.groupBox3.Controls.Add(this.ucUSCrestMinor);
            this.groupBox3.Controls.Add(this.ucUSCrestMajor);
            this.groupBox3.Controls.Add(this.ucShowUSCrest);
            this.groupBox3.Controls.Add(this.ultraLabel7);
            this.groupBox3.Controls.Add(this.nUSCrestThikness);
            this.groupBox3.Controls.Add(this.ultraLabel8);
            this.groupBox3.Controls.Add(this.ucpUSCrestColor);
            this.groupBox3.Controls.Add(this.ultraLabel9);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;

            resources.ApplyResources(this.unMainUSCrestY, "unMainUSCrestY");
            this.unMainUSCrestY.MinValue = 0;
            this.unMainUSCrestY.Name = "unMainUSCrestY";
            this.unMainUSCrestY.PromptChar = ' ';

            this.ucMainUSCrestY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainUSCrestY, "ucMainUSCrestY");
            this.ucMainUSCrestY.Name = "ucMainUSCrestY";

            this.ucUSCrestLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucUSCrestLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem88.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem88, "valueListItem88");
            valueListItem88.ForceApplyResources = "";
            valueListItem89.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem89, "valueListItem89");
            valueListItem89.ForceApplyResources = "";
            valueListItem90.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem90, "valueListItem90");
            valueListItem90.ForceApplyResources = "";
            this.ucUSCrestLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem88,
            valueListItem89,
            valueListItem90});
            resources.ApplyResources(this.ucUSCrestLineStyle, "ucUSCrestLineStyle");
            this.ucUSCrestLineStyle.Name = "ucUSCrestLineStyle";

            this.ucUSCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSCrestMinor, "ucUSCrestMinor");
            this.ucUSCrestMinor.Name = "ucUSCrestMinor";

            this.ucUSCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSCrestMajor, "ucUSCrestMajor");
            this.ucUSCrestMajor.Name = "ucUSCrestMajor";

            appearance16.FontData.BoldAsString = resources.GetString("resource.BoldAsString6");
            this.ucShowUSCrest.Appearance = appearance16;
            this.ucShowUSCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSCrest, "ucShowUSCrest");
            this.ucShowUSCrest.Name = "ucShowUSCrest";

            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";

            resources.ApplyResources(this.nUSCrestThikness, "nUSCrestThikness");
            this.nUSCrestThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSCrestThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSCrestThikness.Name = "nUSCrestThikness";
            this.nUSCrestThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";

            this.ucpUSCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpUSCrestColor, "ucpUSCrestColor");
            this.ucpUSCrestColor.Name = "ucpUSCrestColor";

            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";

            this.groupBox2.Controls.Add(this.unMainUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucMainUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSLineStyle);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMinor);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMajor);
            this.groupBox2.Controls.Add(this.ucShowUSMaxRMS);
            this.groupBox2.Controls.Add(this.ultraLabel4);
            this.groupBox2.Controls.Add(this.nUSMaxRMSThikness);
            this.groupBox2.Controls.Add(this.ultraLabel5);
            this.groupBox2.Controls.Add(this.ucpUSMaxRMSColor);
            this.groupBox2.Controls.Add(this.ultraLabel6);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            resources.ApplyResources(this.unMainUSMaxRMSY, "unMainUSMaxRMSY");
            this.unMainUSMaxRMSY.MinValue = 0;
            this.unMainUSMaxRMSY.Name = "unMainUSMaxRMSY";
            this.unMainUSMaxRMSY.PromptChar = ' ';

            this.ucMainUSMaxRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainUSMaxRMSY, "ucMainUSMaxRMSY");
            this.ucMainUSMaxRMSY.Name = "ucMainUSMaxRMSY";

            this.ucUSMaxRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucUSMaxRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem91.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem91, "valueListItem91");
            valueListItem91.ForceApplyResources = "";
            valueListItem92.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem92, "valueListItem92");
            valueListItem92.ForceApplyResources = "";
            valueListItem93.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem93, "valueListItem93");
            valueListItem93.ForceApplyResources = "";
            this.ucUSMaxRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem91,
            valueListItem92,
            valueListItem93});
            resources.ApplyResources(this.ucUSMaxRMSLineStyle, "ucUSMaxRMSLineStyle");
            this.ucUSMaxRMSLineStyle.Name = "ucUSMaxRMSLineStyle";

            this.ucUSMaxRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSMaxRMSMinor, "ucUSMaxRMSMinor");
            this.ucUSMaxRMSMinor.Name = "ucUSMaxRMSMinor";

            this.ucUSMaxRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSMaxRMSMajor, "ucUSMaxRMSMajor");
            this.ucUSMaxRMSMajor.Name = "ucUSMaxRMSMajor";

            appearance17.FontData.BoldAsString = resources.GetString("resource.BoldAsString7");
            this.ucShowUSMaxRMS.Appearance = appearance17;
            this.ucShowUSMaxRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSMaxRMS, "ucShowUSMaxRMS");
            this.ucShowUSMaxRMS.Name = "ucShowUSMaxRMS";

            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";

            resources.ApplyResources(this.nUSMaxRMSThikness, "nUSMaxRMSThikness");
            this.nUSMaxRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSMaxRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSMaxRMSThikness.Name = "nUSMaxRMSThikness";
            this.nUSMaxRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";

            this.ucpUSMaxRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSMaxRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpUSMaxRMSColor, "ucpUSMaxRMSColor");
            this.ucpUSMaxRMSColor.Name = "ucpUSMaxRMSColor";

            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";

            this.groupBox4.Controls.Add(this.unMainUSRmsY);
            this.groupBox4.Controls.Add(this.ucMainUSRMSY);
            this.groupBox4.Controls.Add(this.ucUSRMSLineStyle);
            this.groupBox4.Controls.Add(this.ucUSRmsMinor);
            this.groupBox4.Controls.Add(this.ucUSRmsMajor);
            this.groupBox4.Controls.Add(this.ucShowUSRMS);
            this.groupBox4.Controls.Add(this.ultraLabel10);
            this.groupBox4.Controls.Add(this.nUSRMSThikness);
            this.groupBox4.Controls.Add(this.ultraLabel11);
            this.groupBox4.Controls.Add(this.ucpUSRMSColor);
            this.groupBox4.Controls.Add(this.ultraLabel12);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;

            resources.ApplyResources(this.unMainUSRmsY, "unMainUSRmsY");
            this.unMainUSRmsY.MinValue = 0;
            this.unMainUSRmsY.Name = "unMainUSRmsY";
            this.unMainUSRmsY.PromptChar = ' ';

            this.ucMainUSRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucMainUSRMSY, "ucMainUSRMSY");
            this.ucMainUSRMSY.Name = "ucMainUSRMSY";

            this.ucUSRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ucUSRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem94.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem94, "valueListItem94");
            valueListItem94.ForceApplyResources = "";
            valueListItem95.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem95, "valueListItem95");
            valueListItem95.ForceApplyResources = "";
            valueListItem96.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem96, "valueListItem96");
            valueListItem96.ForceApplyResources = "";
            this.ucUSRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem94,
            valueListItem95,
            valueListItem96});
            resources.ApplyResources(this.ucUSRMSLineStyle, "ucUSRMSLineStyle");
            this.ucUSRMSLineStyle.Name = "ucUSRMSLineStyle";

            this.ucUSRmsMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSRmsMinor, "ucUSRmsMinor");
            this.ucUSRmsMinor.Name = "ucUSRmsMinor";

            this.ucUSRmsMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSRmsMajor, "ucUSRmsMajor");
            this.ucUSRmsMajor.Name = "ucUSRmsMajor";

            appearance18.FontData.BoldAsString = resources.GetString("resource.BoldAsString8");
            this.ucShowUSRMS.Appearance = appearance18;
            this.ucShowUSRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSRMS, "ucShowUSRMS");
            this.ucShowUSRMS.Name = "ucShowUSRMS";

            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";

            resources.ApplyResources(this.nUSRMSThikness, "nUSRMSThikness");
            this.nUSRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSRMSThikness.Name = "nUSRMSThikness";
            this.nUSRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";

            this.ucpUSRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpUSRMSColor, "ucpUSRMSColor");
            this.ucpUSRMSColor.Name = "ucpUSRMSColor";

            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
        }
    }
}
