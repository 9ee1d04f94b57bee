namespace UltraWave_Suite.SystemConfig
{
    partial class frmBasicTrendingDefaults
    {
        private void InitializeComponentPart4() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicTrendingDefaults));
            Infragistics.Win.ValueListItem valueListItem52 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem53 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem54 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance215 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem49 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem50 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem51 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance216 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance217 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance218 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem100 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem101 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem102 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance219 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem103 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem104 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem105 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance220 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem106 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem107 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem108 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance221 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem109 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem110 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem111 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance222 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance223 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance228 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Save Main Graph Settings [Enter]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            resources.ApplyResources(this.ultraLabel73, "ultraLabel73");
            this.ultraLabel73.Name = "ultraLabel73";
            this.ultraPanelOverRPM.ClientArea.Controls.Add(this.groupBox24);
            resources.ApplyResources(this.ultraPanelOverRPM, "ultraPanelOverRPM");
            this.ultraPanelOverRPM.Name = "ultraPanelOverRPM";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.unOverRPMY);
            this.groupBox24.Controls.Add(this.ucOverRPMY);
            this.groupBox24.Controls.Add(this.ucOverRPMLineStyle);
            this.groupBox24.Controls.Add(this.ucOverRPMMinor);
            this.groupBox24.Controls.Add(this.ucOverRPMMajor);
            this.groupBox24.Controls.Add(this.ucShowOverRPM);
            this.groupBox24.Controls.Add(this.ultraLabel74);
            this.groupBox24.Controls.Add(this.nOverRPMThikness);
            this.groupBox24.Controls.Add(this.ultraLabel75);
            this.groupBox24.Controls.Add(this.ucpOverRPMColor);
            this.groupBox24.Controls.Add(this.ultraLabel76);
            this.groupBox24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            // 
            // unOverRPMY
            // 
            resources.ApplyResources(this.unOverRPMY, "unOverRPMY");
            this.unOverRPMY.MinValue = 0;
            this.unOverRPMY.Name = "unOverRPMY";
            this.unOverRPMY.PromptChar = ' ';
            // 
            // ucOverRPMY
            // 
            this.ucOverRPMY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverRPMY, "ucOverRPMY");
            this.ucOverRPMY.Name = "ucOverRPMY";
            // 
            // ucOverRPMLineStyle
            // 
            this.ucOverRPMLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverRPMLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem52.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem52, "valueListItem52");
            valueListItem52.ForceApplyResources = "";
            valueListItem53.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem53, "valueListItem53");
            valueListItem53.ForceApplyResources = "";
            valueListItem54.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem54, "valueListItem54");
            valueListItem54.ForceApplyResources = "";
            this.ucOverRPMLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem52,
            valueListItem53,
            valueListItem54});
            resources.ApplyResources(this.ucOverRPMLineStyle, "ucOverRPMLineStyle");
            this.ucOverRPMLineStyle.Name = "ucOverRPMLineStyle";
            // 
            // ucOverRPMMinor
            // 
            this.ucOverRPMMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverRPMMinor, "ucOverRPMMinor");
            this.ucOverRPMMinor.Name = "ucOverRPMMinor";
            // 
            // ucOverRPMMajor
            // 
            this.ucOverRPMMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverRPMMajor, "ucOverRPMMajor");
            this.ucOverRPMMajor.Name = "ucOverRPMMajor";
            // 
            // ucShowOverRPM
            // 
            appearance215.FontData.BoldAsString = resources.GetString("resource.BoldAsString18");
            this.ucShowOverRPM.Appearance = appearance215;
            this.ucShowOverRPM.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverRPM, "ucShowOverRPM");
            this.ucShowOverRPM.Name = "ucShowOverRPM";
            // 
            // ultraLabel74
            // 
            resources.ApplyResources(this.ultraLabel74, "ultraLabel74");
            this.ultraLabel74.Name = "ultraLabel74";
            // 
            // nOverRPMThikness
            // 
            resources.ApplyResources(this.nOverRPMThikness, "nOverRPMThikness");
            this.nOverRPMThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverRPMThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverRPMThikness.Name = "nOverRPMThikness";
            this.nOverRPMThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel75
            // 
            resources.ApplyResources(this.ultraLabel75, "ultraLabel75");
            this.ultraLabel75.Name = "ultraLabel75";
            // 
            // ucpOverRPMColor
            // 
            this.ucpOverRPMColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverRPMColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverRPMColor, "ucpOverRPMColor");
            this.ucpOverRPMColor.Name = "ucpOverRPMColor";
            // 
            // ultraLabel76
            // 
            resources.ApplyResources(this.ultraLabel76, "ultraLabel76");
            this.ultraLabel76.Name = "ultraLabel76";
            // 
            // ultraPanelOverTemperature
            // 
            this.ultraPanelOverTemperature.ClientArea.Controls.Add(this.groupBox25);
            resources.ApplyResources(this.ultraPanelOverTemperature, "ultraPanelOverTemperature");
            this.ultraPanelOverTemperature.Name = "ultraPanelOverTemperature";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.unOverTempValueY);
            this.groupBox25.Controls.Add(this.ucOverTempValueY);
            this.groupBox25.Controls.Add(this.ucOverTempLineStyle);
            this.groupBox25.Controls.Add(this.ucOverTempValueMinor);
            this.groupBox25.Controls.Add(this.ucOverTempValueMajor);
            this.groupBox25.Controls.Add(this.ucShowOverTempValue);
            this.groupBox25.Controls.Add(this.ultraLabel77);
            this.groupBox25.Controls.Add(this.nOverTempThikness);
            this.groupBox25.Controls.Add(this.ultraLabel78);
            this.groupBox25.Controls.Add(this.ucpOverTempValueColor);
            this.groupBox25.Controls.Add(this.ultraLabel79);
            this.groupBox25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            // 
            // unOverTempValueY
            // 
            resources.ApplyResources(this.unOverTempValueY, "unOverTempValueY");
            this.unOverTempValueY.MinValue = 0;
            this.unOverTempValueY.Name = "unOverTempValueY";
            this.unOverTempValueY.PromptChar = ' ';
            // 
            // ucOverTempValueY
            // 
            this.ucOverTempValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverTempValueY, "ucOverTempValueY");
            this.ucOverTempValueY.Name = "ucOverTempValueY";
            // 
            // ucOverTempLineStyle
            // 
            this.ucOverTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem49.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem49, "valueListItem49");
            valueListItem49.ForceApplyResources = "";
            valueListItem50.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem50, "valueListItem50");
            valueListItem50.ForceApplyResources = "";
            valueListItem51.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem51, "valueListItem51");
            valueListItem51.ForceApplyResources = "";
            this.ucOverTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem49,
            valueListItem50,
            valueListItem51});
            resources.ApplyResources(this.ucOverTempLineStyle, "ucOverTempLineStyle");
            this.ucOverTempLineStyle.Name = "ucOverTempLineStyle";
            // 
            // ucOverTempValueMinor
            // 
            this.ucOverTempValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverTempValueMinor, "ucOverTempValueMinor");
            this.ucOverTempValueMinor.Name = "ucOverTempValueMinor";
            // 
            // ucOverTempValueMajor
            // 
            this.ucOverTempValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverTempValueMajor, "ucOverTempValueMajor");
            this.ucOverTempValueMajor.Name = "ucOverTempValueMajor";
            // 
            // ucShowOverTempValue
            // 
            appearance216.FontData.BoldAsString = resources.GetString("resource.BoldAsString19");
            this.ucShowOverTempValue.Appearance = appearance216;
            this.ucShowOverTempValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverTempValue, "ucShowOverTempValue");
            this.ucShowOverTempValue.Name = "ucShowOverTempValue";
            // 
            // ultraLabel77
            // 
            resources.ApplyResources(this.ultraLabel77, "ultraLabel77");
            this.ultraLabel77.Name = "ultraLabel77";
            // 
            // nOverTempThikness
            // 
            resources.ApplyResources(this.nOverTempThikness, "nOverTempThikness");
            this.nOverTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverTempThikness.Name = "nOverTempThikness";
            this.nOverTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel78
            // 
            resources.ApplyResources(this.ultraLabel78, "ultraLabel78");
            this.ultraLabel78.Name = "ultraLabel78";
            // 
            // ucpOverTempValueColor
            // 
            this.ucpOverTempValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverTempValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverTempValueColor, "ucpOverTempValueColor");
            this.ucpOverTempValueColor.Name = "ucpOverTempValueColor";
            // 
            // ultraLabel79
            // 
            resources.ApplyResources(this.ultraLabel79, "ultraLabel79");
            this.ultraLabel79.Name = "ultraLabel79";
            // 
            // ultraPanelOverHumidity
            // 
            this.ultraPanelOverHumidity.ClientArea.Controls.Add(this.groupBox26);
            this.ultraPanelOverHumidity.ClientArea.Controls.Add(this.groupBox27);
            resources.ApplyResources(this.ultraPanelOverHumidity, "ultraPanelOverHumidity");
            this.ultraPanelOverHumidity.Name = "ultraPanelOverHumidity";
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.unOverHumDryTempY);
            this.groupBox26.Controls.Add(this.ucOverHumDryTempY);
            this.groupBox26.Controls.Add(this.ucOverHumDryTempLineStyle);
            this.groupBox26.Controls.Add(this.ucOverHumDryTempMinor);
            this.groupBox26.Controls.Add(this.ucOverHumDryTempMajor);
            this.groupBox26.Controls.Add(this.ucShowOverHumDryTemp);
            this.groupBox26.Controls.Add(this.ultraLabel80);
            this.groupBox26.Controls.Add(this.nOverHumDryTempThikness);
            this.groupBox26.Controls.Add(this.ultraLabel81);
            this.groupBox26.Controls.Add(this.ucpOverHumDryTempColor);
            this.groupBox26.Controls.Add(this.ultraLabel82);
            this.groupBox26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox26, "groupBox26");
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.TabStop = false;
            // 
            // unOverHumDryTempY
            // 
            resources.ApplyResources(this.unOverHumDryTempY, "unOverHumDryTempY");
            this.unOverHumDryTempY.MinValue = 0;
            this.unOverHumDryTempY.Name = "unOverHumDryTempY";
            this.unOverHumDryTempY.PromptChar = ' ';
            // 
            // ucOverHumDryTempY
            // 
            this.ucOverHumDryTempY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumDryTempY, "ucOverHumDryTempY");
            this.ucOverHumDryTempY.Name = "ucOverHumDryTempY";
            // 
            // ucOverHumDryTempLineStyle
            // 
            this.ucOverHumDryTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverHumDryTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem22.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem22, "valueListItem22");
            valueListItem22.ForceApplyResources = "";
            valueListItem23.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem23, "valueListItem23");
            valueListItem23.ForceApplyResources = "";
            valueListItem24.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem24, "valueListItem24");
            valueListItem24.ForceApplyResources = "";
            this.ucOverHumDryTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem22,
            valueListItem23,
            valueListItem24});
            resources.ApplyResources(this.ucOverHumDryTempLineStyle, "ucOverHumDryTempLineStyle");
            this.ucOverHumDryTempLineStyle.Name = "ucOverHumDryTempLineStyle";
            // 
            // ucOverHumDryTempMinor
            // 
            this.ucOverHumDryTempMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumDryTempMinor, "ucOverHumDryTempMinor");
            this.ucOverHumDryTempMinor.Name = "ucOverHumDryTempMinor";
            // 
            // ucOverHumDryTempMajor
            // 
            this.ucOverHumDryTempMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumDryTempMajor, "ucOverHumDryTempMajor");
            this.ucOverHumDryTempMajor.Name = "ucOverHumDryTempMajor";
            // 
            // ucShowOverHumDryTemp
            // 
            appearance217.FontData.BoldAsString = resources.GetString("resource.BoldAsString20");
            this.ucShowOverHumDryTemp.Appearance = appearance217;
            this.ucShowOverHumDryTemp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverHumDryTemp, "ucShowOverHumDryTemp");
            this.ucShowOverHumDryTemp.Name = "ucShowOverHumDryTemp";
            // 
            // ultraLabel80
            // 
            resources.ApplyResources(this.ultraLabel80, "ultraLabel80");
            this.ultraLabel80.Name = "ultraLabel80";
            // 
            // nOverHumDryTempThikness
            // 
            resources.ApplyResources(this.nOverHumDryTempThikness, "nOverHumDryTempThikness");
            this.nOverHumDryTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverHumDryTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverHumDryTempThikness.Name = "nOverHumDryTempThikness";
            this.nOverHumDryTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel81
            // 
            resources.ApplyResources(this.ultraLabel81, "ultraLabel81");
            this.ultraLabel81.Name = "ultraLabel81";
            // 
            // ucpOverHumDryTempColor
            // 
            this.ucpOverHumDryTempColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverHumDryTempColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverHumDryTempColor, "ucpOverHumDryTempColor");
            this.ucpOverHumDryTempColor.Name = "ucpOverHumDryTempColor";
            // 
            // ultraLabel82
            // 
            resources.ApplyResources(this.ultraLabel82, "ultraLabel82");
            this.ultraLabel82.Name = "ultraLabel82";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.unOverHumRelHumY);
            this.groupBox27.Controls.Add(this.ucOverHumRelHumY);
            this.groupBox27.Controls.Add(this.ucOverHumRelHumLineStyle);
            this.groupBox27.Controls.Add(this.ucOverHumRelHumMinor);
            this.groupBox27.Controls.Add(this.ucOverHumrelHumMajor);
            this.groupBox27.Controls.Add(this.ucShowOverHumRelHum);
            this.groupBox27.Controls.Add(this.ultraLabel83);
            this.groupBox27.Controls.Add(this.nOverHumRelHumThikness);
            this.groupBox27.Controls.Add(this.ultraLabel84);
            this.groupBox27.Controls.Add(this.ucpOverHumRelHumColor);
            this.groupBox27.Controls.Add(this.ultraLabel85);
            this.groupBox27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox27, "groupBox27");
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.TabStop = false;
            // 
            // unOverHumRelHumY
            // 
            resources.ApplyResources(this.unOverHumRelHumY, "unOverHumRelHumY");
            this.unOverHumRelHumY.MinValue = 0;
            this.unOverHumRelHumY.Name = "unOverHumRelHumY";
            this.unOverHumRelHumY.PromptChar = ' ';
            // 
            // ucOverHumRelHumY
            // 
            this.ucOverHumRelHumY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumRelHumY, "ucOverHumRelHumY");
            this.ucOverHumRelHumY.Name = "ucOverHumRelHumY";
            // 
            // ucOverHumRelHumLineStyle
            // 
            this.ucOverHumRelHumLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverHumRelHumLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem46.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem46, "valueListItem46");
            valueListItem46.ForceApplyResources = "";
            valueListItem47.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem47, "valueListItem47");
            valueListItem47.ForceApplyResources = "";
            valueListItem48.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem48, "valueListItem48");
            valueListItem48.ForceApplyResources = "";
            this.ucOverHumRelHumLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem46,
            valueListItem47,
            valueListItem48});
            resources.ApplyResources(this.ucOverHumRelHumLineStyle, "ucOverHumRelHumLineStyle");
            this.ucOverHumRelHumLineStyle.Name = "ucOverHumRelHumLineStyle";
            // 
            // ucOverHumRelHumMinor
            // 
            this.ucOverHumRelHumMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumRelHumMinor, "ucOverHumRelHumMinor");
            this.ucOverHumRelHumMinor.Name = "ucOverHumRelHumMinor";
            // 
            // ucOverHumrelHumMajor
            // 
            this.ucOverHumrelHumMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverHumrelHumMajor, "ucOverHumrelHumMajor");
            this.ucOverHumrelHumMajor.Name = "ucOverHumrelHumMajor";
            // 
            // ucShowOverHumRelHum
            // 
            appearance218.FontData.BoldAsString = resources.GetString("resource.BoldAsString21");
            this.ucShowOverHumRelHum.Appearance = appearance218;
            this.ucShowOverHumRelHum.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverHumRelHum, "ucShowOverHumRelHum");
            this.ucShowOverHumRelHum.Name = "ucShowOverHumRelHum";
            // 
            // ultraLabel83
            // 
            resources.ApplyResources(this.ultraLabel83, "ultraLabel83");
            this.ultraLabel83.Name = "ultraLabel83";
            // 
            // nOverHumRelHumThikness
            // 
            resources.ApplyResources(this.nOverHumRelHumThikness, "nOverHumRelHumThikness");
            this.nOverHumRelHumThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverHumRelHumThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverHumRelHumThikness.Name = "nOverHumRelHumThikness";
            this.nOverHumRelHumThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel84
            // 
            resources.ApplyResources(this.ultraLabel84, "ultraLabel84");
            this.ultraLabel84.Name = "ultraLabel84";
            // 
            // ucpOverHumRelHumColor
            // 
            this.ucpOverHumRelHumColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverHumRelHumColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverHumRelHumColor, "ucpOverHumRelHumColor");
            this.ucpOverHumRelHumColor.Name = "ucpOverHumRelHumColor";
            // 
            // ultraLabel85
            // 
            resources.ApplyResources(this.ultraLabel85, "ultraLabel85");
            this.ultraLabel85.Name = "ultraLabel85";
            // 
            // ultraPanelOverlayUS
            // 
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox18);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox5);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox6);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.ultraPanelOverlayUS, "ultraPanelOverlayUS");
            this.ultraPanelOverlayUS.Name = "ultraPanelOverlayUS";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.unOverUSMaxRMSY);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSY);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSLineStyle);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSMinor);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSMajor);
            this.groupBox18.Controls.Add(this.ucShowOverUSMaxRMS);
            this.groupBox18.Controls.Add(this.ultraLabel56);
            this.groupBox18.Controls.Add(this.nOverUSMaxRMSThikness);
            this.groupBox18.Controls.Add(this.ultraLabel57);
            this.groupBox18.Controls.Add(this.ucpOverUSMaxRMSColor);
            this.groupBox18.Controls.Add(this.ultraLabel58);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            // 
            // unOverUSMaxRMSY
            // 
            resources.ApplyResources(this.unOverUSMaxRMSY, "unOverUSMaxRMSY");
            this.unOverUSMaxRMSY.MinValue = 0;
            this.unOverUSMaxRMSY.Name = "unOverUSMaxRMSY";
            this.unOverUSMaxRMSY.PromptChar = ' ';
            // 
            // ucOverUSMaxRMSY
            // 
            this.ucOverUSMaxRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSMaxRMSY, "ucOverUSMaxRMSY");
            this.ucOverUSMaxRMSY.Name = "ucOverUSMaxRMSY";
            // 
            // ucOverUSMaxRMSLineStyle
            // 
            this.ucOverUSMaxRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverUSMaxRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem100.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem100, "valueListItem100");
            valueListItem100.ForceApplyResources = "";
            valueListItem101.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem101, "valueListItem101");
            valueListItem101.ForceApplyResources = "";
            valueListItem102.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem102, "valueListItem102");
            valueListItem102.ForceApplyResources = "";
            this.ucOverUSMaxRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem100,
            valueListItem101,
            valueListItem102});
            resources.ApplyResources(this.ucOverUSMaxRMSLineStyle, "ucOverUSMaxRMSLineStyle");
            this.ucOverUSMaxRMSLineStyle.Name = "ucOverUSMaxRMSLineStyle";
            // 
            // ucOverUSMaxRMSMinor
            // 
            this.ucOverUSMaxRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSMaxRMSMinor, "ucOverUSMaxRMSMinor");
            this.ucOverUSMaxRMSMinor.Name = "ucOverUSMaxRMSMinor";
            // 
            // ucOverUSMaxRMSMajor
            // 
            this.ucOverUSMaxRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSMaxRMSMajor, "ucOverUSMaxRMSMajor");
            this.ucOverUSMaxRMSMajor.Name = "ucOverUSMaxRMSMajor";
            // 
            // ucShowOverUSMaxRMS
            // 
            appearance219.FontData.BoldAsString = resources.GetString("resource.BoldAsString22");
            this.ucShowOverUSMaxRMS.Appearance = appearance219;
            this.ucShowOverUSMaxRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverUSMaxRMS, "ucShowOverUSMaxRMS");
            this.ucShowOverUSMaxRMS.Name = "ucShowOverUSMaxRMS";
            // 
            // ultraLabel56
            // 
            resources.ApplyResources(this.ultraLabel56, "ultraLabel56");
            this.ultraLabel56.Name = "ultraLabel56";
            // 
            // nOverUSMaxRMSThikness
            // 
            resources.ApplyResources(this.nOverUSMaxRMSThikness, "nOverUSMaxRMSThikness");
            this.nOverUSMaxRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverUSMaxRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverUSMaxRMSThikness.Name = "nOverUSMaxRMSThikness";
            this.nOverUSMaxRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel57
            // 
            resources.ApplyResources(this.ultraLabel57, "ultraLabel57");
            this.ultraLabel57.Name = "ultraLabel57";
            // 
            // ucpOverUSMaxRMSColor
            // 
            this.ucpOverUSMaxRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSMaxRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverUSMaxRMSColor, "ucpOverUSMaxRMSColor");
            this.ucpOverUSMaxRMSColor.Name = "ucpOverUSMaxRMSColor";
            // 
            // ultraLabel58
            // 
            resources.ApplyResources(this.ultraLabel58, "ultraLabel58");
            this.ultraLabel58.Name = "ultraLabel58";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.unOverUSCFY);
            this.groupBox5.Controls.Add(this.ucOverUSCFY);
            this.groupBox5.Controls.Add(this.ucOverUSCrestLineStyle);
            this.groupBox5.Controls.Add(this.ucOverUSCrestMinor);
            this.groupBox5.Controls.Add(this.ucOverUSCrestMajor);
            this.groupBox5.Controls.Add(this.ucShowOverUSCrest);
            this.groupBox5.Controls.Add(this.ultraLabel14);
            this.groupBox5.Controls.Add(this.nOverUSCrestThikness);
            this.groupBox5.Controls.Add(this.ultraLabel15);
            this.groupBox5.Controls.Add(this.ucpOverUSCrestColor);
            this.groupBox5.Controls.Add(this.ultraLabel16);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // unOverUSCFY
            // 
            resources.ApplyResources(this.unOverUSCFY, "unOverUSCFY");
            this.unOverUSCFY.MinValue = 0;
            this.unOverUSCFY.Name = "unOverUSCFY";
            this.unOverUSCFY.PromptChar = ' ';
            // 
            // ucOverUSCFY
            // 
            this.ucOverUSCFY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSCFY, "ucOverUSCFY");
            this.ucOverUSCFY.Name = "ucOverUSCFY";
            // 
            // ucOverUSCrestLineStyle
            // 
            this.ucOverUSCrestLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverUSCrestLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem103.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem103, "valueListItem103");
            valueListItem103.ForceApplyResources = "";
            valueListItem104.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem104, "valueListItem104");
            valueListItem104.ForceApplyResources = "";
            valueListItem105.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem105, "valueListItem105");
            valueListItem105.ForceApplyResources = "";
            this.ucOverUSCrestLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem103,
            valueListItem104,
            valueListItem105});
            resources.ApplyResources(this.ucOverUSCrestLineStyle, "ucOverUSCrestLineStyle");
            this.ucOverUSCrestLineStyle.Name = "ucOverUSCrestLineStyle";
            // 
            // ucOverUSCrestMinor
            // 
            this.ucOverUSCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSCrestMinor, "ucOverUSCrestMinor");
            this.ucOverUSCrestMinor.Name = "ucOverUSCrestMinor";
            // 
            // ucOverUSCrestMajor
            // 
            this.ucOverUSCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSCrestMajor, "ucOverUSCrestMajor");
            this.ucOverUSCrestMajor.Name = "ucOverUSCrestMajor";
            // 
            // ucShowOverUSCrest
            // 
            appearance220.FontData.BoldAsString = resources.GetString("resource.BoldAsString23");
            this.ucShowOverUSCrest.Appearance = appearance220;
            this.ucShowOverUSCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverUSCrest, "ucShowOverUSCrest");
            this.ucShowOverUSCrest.Name = "ucShowOverUSCrest";
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // nOverUSCrestThikness
            // 
            resources.ApplyResources(this.nOverUSCrestThikness, "nOverUSCrestThikness");
            this.nOverUSCrestThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverUSCrestThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverUSCrestThikness.Name = "nOverUSCrestThikness";
            this.nOverUSCrestThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ucpOverUSCrestColor
            // 
            this.ucpOverUSCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverUSCrestColor, "ucpOverUSCrestColor");
            this.ucpOverUSCrestColor.Name = "ucpOverUSCrestColor";
            // 
            // ultraLabel16
            // 
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.unOverUSPeakY);
            this.groupBox6.Controls.Add(this.ucOverUSPeakY);
            this.groupBox6.Controls.Add(this.ucOverUSPeakLineStyle);
            this.groupBox6.Controls.Add(this.ucOverUSPeakMinor);
            this.groupBox6.Controls.Add(this.ucOverUSPeakMajor);
            this.groupBox6.Controls.Add(this.ucShowOverUSPeak);
            this.groupBox6.Controls.Add(this.ultraLabel17);
            this.groupBox6.Controls.Add(this.nOverUSPeakThikness);
            this.groupBox6.Controls.Add(this.ultraLabel18);
            this.groupBox6.Controls.Add(this.ucpOverUSPeakColor);
            this.groupBox6.Controls.Add(this.ultraLabel19);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // unOverUSPeakY
            // 
            resources.ApplyResources(this.unOverUSPeakY, "unOverUSPeakY");
            this.unOverUSPeakY.MinValue = 0;
            this.unOverUSPeakY.Name = "unOverUSPeakY";
            this.unOverUSPeakY.PromptChar = ' ';
            // 
            // ucOverUSPeakY
            // 
            this.ucOverUSPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSPeakY, "ucOverUSPeakY");
            this.ucOverUSPeakY.Name = "ucOverUSPeakY";
            // 
            // ucOverUSPeakLineStyle
            // 
            this.ucOverUSPeakLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverUSPeakLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem106.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem106, "valueListItem106");
            valueListItem106.ForceApplyResources = "";
            valueListItem107.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem107, "valueListItem107");
            valueListItem107.ForceApplyResources = "";
            valueListItem108.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem108, "valueListItem108");
            valueListItem108.ForceApplyResources = "";
            this.ucOverUSPeakLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem106,
            valueListItem107,
            valueListItem108});
            resources.ApplyResources(this.ucOverUSPeakLineStyle, "ucOverUSPeakLineStyle");
            this.ucOverUSPeakLineStyle.Name = "ucOverUSPeakLineStyle";
            // 
            // ucOverUSPeakMinor
            // 
            this.ucOverUSPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSPeakMinor, "ucOverUSPeakMinor");
            this.ucOverUSPeakMinor.Name = "ucOverUSPeakMinor";
            // 
            // ucOverUSPeakMajor
            // 
            this.ucOverUSPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSPeakMajor, "ucOverUSPeakMajor");
            this.ucOverUSPeakMajor.Name = "ucOverUSPeakMajor";
            // 
            // ucShowOverUSPeak
            // 
            appearance221.FontData.BoldAsString = resources.GetString("resource.BoldAsString24");
            this.ucShowOverUSPeak.Appearance = appearance221;
            this.ucShowOverUSPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverUSPeak, "ucShowOverUSPeak");
            this.ucShowOverUSPeak.Name = "ucShowOverUSPeak";
            // 
            // ultraLabel17
            // 
            resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
            this.ultraLabel17.Name = "ultraLabel17";
            // 
            // nOverUSPeakThikness
            // 
            resources.ApplyResources(this.nOverUSPeakThikness, "nOverUSPeakThikness");
            this.nOverUSPeakThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverUSPeakThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverUSPeakThikness.Name = "nOverUSPeakThikness";
            this.nOverUSPeakThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel18
            // 
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.Name = "ultraLabel18";
            // 
            // ucpOverUSPeakColor
            // 
            this.ucpOverUSPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverUSPeakColor, "ucpOverUSPeakColor");
            this.ucpOverUSPeakColor.Name = "ucpOverUSPeakColor";
            // 
            // ultraLabel19
            // 
            resources.ApplyResources(this.ultraLabel19, "ultraLabel19");
            this.ultraLabel19.Name = "ultraLabel19";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.unOverUSRMSY);
            this.groupBox7.Controls.Add(this.ucOverUSRMSY);
            this.groupBox7.Controls.Add(this.ucOverlayUSRMSLineStyle);
            this.groupBox7.Controls.Add(this.ucOverUSRMSMinor);
            this.groupBox7.Controls.Add(this.ucOverUSRMSMajor);
            this.groupBox7.Controls.Add(this.ucShowOverUSRMS);
            this.groupBox7.Controls.Add(this.ultraLabel20);
            this.groupBox7.Controls.Add(this.nOverUSRMSThikness);
            this.groupBox7.Controls.Add(this.ultraLabel21);
            this.groupBox7.Controls.Add(this.ucpOverUSRMSColor);
            this.groupBox7.Controls.Add(this.ultraLabel22);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // unOverUSRMSY
            // 
            resources.ApplyResources(this.unOverUSRMSY, "unOverUSRMSY");
            this.unOverUSRMSY.MinValue = 0;
            this.unOverUSRMSY.Name = "unOverUSRMSY";
            this.unOverUSRMSY.PromptChar = ' ';
            // 
            // ucOverUSRMSY
            // 
            this.ucOverUSRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSRMSY, "ucOverUSRMSY");
            this.ucOverUSRMSY.Name = "ucOverUSRMSY";
            // 
            // ucOverlayUSRMSLineStyle
            // 
            this.ucOverlayUSRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.ucOverlayUSRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem109.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem109, "valueListItem109");
            valueListItem109.ForceApplyResources = "";
            valueListItem110.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem110, "valueListItem110");
            valueListItem110.ForceApplyResources = "";
            valueListItem111.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem111, "valueListItem111");
            valueListItem111.ForceApplyResources = "";
            this.ucOverlayUSRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem109,
            valueListItem110,
            valueListItem111});
            resources.ApplyResources(this.ucOverlayUSRMSLineStyle, "ucOverlayUSRMSLineStyle");
            this.ucOverlayUSRMSLineStyle.Name = "ucOverlayUSRMSLineStyle";
            // 
            // ucOverUSRMSMinor
            // 
            this.ucOverUSRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSRMSMinor, "ucOverUSRMSMinor");
            this.ucOverUSRMSMinor.Name = "ucOverUSRMSMinor";
            // 
            // ucOverUSRMSMajor
            // 
            this.ucOverUSRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucOverUSRMSMajor, "ucOverUSRMSMajor");
            this.ucOverUSRMSMajor.Name = "ucOverUSRMSMajor";
            // 
            // ucShowOverUSRMS
            // 
            appearance222.FontData.BoldAsString = resources.GetString("resource.BoldAsString25");
            this.ucShowOverUSRMS.Appearance = appearance222;
            this.ucShowOverUSRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowOverUSRMS, "ucShowOverUSRMS");
            this.ucShowOverUSRMS.Name = "ucShowOverUSRMS";
            // 
            // ultraLabel20
            // 
            resources.ApplyResources(this.ultraLabel20, "ultraLabel20");
            this.ultraLabel20.Name = "ultraLabel20";
            // 
            // nOverUSRMSThikness
            // 
            resources.ApplyResources(this.nOverUSRMSThikness, "nOverUSRMSThikness");
            this.nOverUSRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nOverUSRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOverUSRMSThikness.Name = "nOverUSRMSThikness";
            this.nOverUSRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel21
            // 
            resources.ApplyResources(this.ultraLabel21, "ultraLabel21");
            this.ultraLabel21.Name = "ultraLabel21";
            // 
            // ucpOverUSRMSColor
            // 
            this.ucpOverUSRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            resources.ApplyResources(this.ucpOverUSRMSColor, "ucpOverUSRMSColor");
            this.ucpOverUSRMSColor.Name = "ucpOverUSRMSColor";
            // 
            // ultraLabel22
            // 
            resources.ApplyResources(this.ultraLabel22, "ultraLabel22");
            this.ultraLabel22.Name = "ultraLabel22";
            // 
            // utabGraphOptions
            // 
            this.utabGraphOptions.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabGraphOptions.Controls.Add(this.ultraTabPageControl1);
            this.utabGraphOptions.Controls.Add(this.ultraTabPageControl2);
            this.utabGraphOptions.Controls.Add(this.ultraTabPageControl3);
            resources.ApplyResources(this.utabGraphOptions, "utabGraphOptions");
            this.utabGraphOptions.Name = "utabGraphOptions";
            this.utabGraphOptions.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "general";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "main";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "overlay";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.utabGraphOptions.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // uTooTip
            // 
            appearance223.FontData.Name = resources.GetString("resource.Name");
            this.uTooTip.Appearance = appearance223;
            this.uTooTip.ContainingControl = this;
            appearance228.FontData.Name = resources.GetString("resource.Name1");
            this.uTooTip.ToolTipTitleAppearance = appearance228;
            // 
            // cmdSaveMain
            // 
            this.cmdSaveMain.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.cmdSaveMain, "cmdSaveMain");
            this.cmdSaveMain.Name = "cmdSaveMain";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.cmdSaveMain, ultraToolTipInfo1);
            this.cmdSaveMain.Click += new System.EventHandler(this.cmdSaveMain_Click);
            // 
            // ultraPanelBottom
            // 
            this.ultraPanelBottom.ClientArea.Controls.Add(this.cmdSaveMain);
            resources.ApplyResources(this.ultraPanelBottom, "ultraPanelBottom");
            this.ultraPanelBottom.Name = "ultraPanelBottom";
            // 
            // frmBasicTrendingDefaults
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraPanelBottom);
            this.Controls.Add(this.utabGraphOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBasicTrendingDefaults";
            this.Load += new System.EventHandler(this.frmBasicTrendingDefaults_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBasicTrendingDefaults_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpEventColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowCursors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostResNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpBackColor)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ClientArea.PerformLayout();
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceSensorGroup)).EndInit();
            this.ultraPanelAll.ClientArea.ResumeLayout(false);
            this.ultraPanelAll.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucXLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMinorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMajorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nXThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpXLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowEvents)).EndInit();
            this.ultraPanelHumidity.ClientArea.ResumeLayout(false);
            this.ultraPanelHumidity.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainHumDryTempY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainHumDryTempY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumDryTempLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumDryTempMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumDryTempMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowHumDryTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nHumDryTempThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpHumDryTempColor)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainHumRelHumY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainHumRelHumY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumRelHumLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumRelHumMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucHumRelHumMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowHumRelHum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nHumRelHumThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpHumRelHumColor)).EndInit();
            this.ultraPanelTemperature.ClientArea.ResumeLayout(false);
            this.ultraPanelTemperature.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainTempValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainTempValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowTempValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nTempThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpTempValueColor)).EndInit();
            this.ultraPanelRPM.ClientArea.ResumeLayout(false);
            this.ultraPanelRPM.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainRPMValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainRPMValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowRPMValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nRPMThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpRPMValueColor)).EndInit();
            this.ultraPanelMFL.ClientArea.ResumeLayout(false);
            this.ultraPanelMFL.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainMFLValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainMFLValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMFLLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMFLValueMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMFLValueMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowMFLValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nMFLThikness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpMFLValueColor)).EndInit();
            this.ultraPanelUS.ClientArea.ResumeLayout(false);
            this.ultraPanelUS.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainUSPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainUSPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSPeak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUSPeakThikness)).EndInit();
        }
    }
}
