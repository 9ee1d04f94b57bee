namespace UltraWave_Suite.MeasurementParameter
{
    partial class frmMesParameter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMesParameter));
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem1 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem2 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem3 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem4 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem5 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS/Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem6 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Max RMS", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem7 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem8 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem9 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem10 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem11 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem12 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem13 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem14 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem15 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem16 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem17 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem18 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem19 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem20 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem21 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Lube Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem22 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Lube Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem23 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Grease Type", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem24 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Nb. Grease Shot", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem25 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Grease Qty", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem26 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem27 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem28 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem29 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem30 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem31 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem32 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem33 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Velocity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem34 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem35 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem36 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem37 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem38 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem39 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem40 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem41 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem42 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem43 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem44 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem45 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem46 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem47 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem48 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem49 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem50 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS/Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem51 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Max RMS", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem52 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem53 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem54 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem55 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem56 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem57 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem58 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem59 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem60 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem61 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem62 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem63 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem64 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem65 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem66 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem67 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem68 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem69 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Emissivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem70 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem71 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem72 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem73 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem74 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem75 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem76 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem77 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem78 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem79 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem80 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem81 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem82 = new Infragistics.Win.UltraWinListView.UltraListViewItem("MFL", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem83 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem84 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem85 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem86 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem87 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem88 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem89 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem90 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem91 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem92 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem93 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RPM", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem94 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem95 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem96 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem97 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem98 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem99 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem100 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem101 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem102 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem103 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem104 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem105 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem106 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Dry", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem107 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Dew Point", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem108 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Relative Humidity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem109 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem110 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem111 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem112 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem113 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem114 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem115 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem116 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem117 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem118 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem119 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem120 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem121 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem122 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem123 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem124 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Velocity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem125 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem126 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem127 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem128 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Wave File Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem129 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sample Rate", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem130 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem131 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Bits Per Sample", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem132 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem133 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem134 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem135 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem136 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem137 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem138 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem139 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem140 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS/Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem141 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Max RMS", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem142 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem143 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem144 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem145 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem146 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem147 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem148 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem149 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Wave File Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem150 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sample Rate", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem151 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem152 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Bits Per Sample", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem153 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem154 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem155 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem156 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem157 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem158 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.dtpToDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpFromDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtMostRecent = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uoptMesOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.radLube = new System.Windows.Forms.RadioButton();
            this.radTemperature = new System.Windows.Forms.RadioButton();
            this.radMFL = new System.Windows.Forms.RadioButton();
            this.radHumidity = new System.Windows.Forms.RadioButton();
            this.radVibration = new System.Windows.Forms.RadioButton();
            this.radUS = new System.Windows.Forms.RadioButton();
            this.radRPM = new System.Windows.Forms.RadioButton();
            this.uvlStaticLubeColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlStaticVibrationColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlStaticUSColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlTemperatureColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlMFLColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlRPMColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlStaticHumidityColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.radDynamicVibration = new System.Windows.Forms.RadioButton();
            this.radDynamicUS = new System.Windows.Forms.RadioButton();
            this.uvlDynamicVibrationColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlDynamicUSColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.radDynamic = new System.Windows.Forms.RadioButton();
            this.radStatic = new System.Windows.Forms.RadioButton();
            this.uvlSensors = new Infragistics.Win.UltraWinListView.UltraListView();
            this.utParameters = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uoptMesOptions)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticLubeColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticVibrationColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticUSColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlTemperatureColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlMFLColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlRPMColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticHumidityColumns)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicVibrationColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicUSColumns)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlSensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utParameters)).BeginInit();
            this.utParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControl1.Controls.Add(this.dtpToDate);
            this.ultraTabPageControl1.Controls.Add(this.dtpFromDate);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Controls.Add(this.txtMostRecent);
            this.ultraTabPageControl1.Controls.Add(this.uoptMesOptions);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // dtpToDate
            // 
            this.dtpToDate.DateTime = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            this.dtpToDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.dtpToDate, "dtpToDate");
            this.dtpToDate.MaskInput = "{date}";
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Value = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.DateTime = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            this.dtpFromDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.dtpFromDate, "dtpFromDate");
            this.dtpFromDate.MaskInput = "{date}";
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Value = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtMostRecent
            // 
            resources.ApplyResources(this.txtMostRecent, "txtMostRecent");
            this.txtMostRecent.Name = "txtMostRecent";
            this.txtMostRecent.PromptChar = ' ';
            // 
            // uoptMesOptions
            // 
            this.uoptMesOptions.BackColor = System.Drawing.SystemColors.Window;
            this.uoptMesOptions.BackColorInternal = System.Drawing.SystemColors.Window;
            this.uoptMesOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = "Default Item";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            this.uoptMesOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.uoptMesOptions.ItemSpacingVertical = 20;
            resources.ApplyResources(this.uoptMesOptions, "uoptMesOptions");
            this.uoptMesOptions.Name = "uoptMesOptions";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.radLube);
            this.ultraTabPageControl2.Controls.Add(this.radTemperature);
            this.ultraTabPageControl2.Controls.Add(this.radMFL);
            this.ultraTabPageControl2.Controls.Add(this.radHumidity);
            this.ultraTabPageControl2.Controls.Add(this.radVibration);
            this.ultraTabPageControl2.Controls.Add(this.radUS);
            this.ultraTabPageControl2.Controls.Add(this.radRPM);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticLubeColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticVibrationColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticUSColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlTemperatureColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlMFLColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlRPMColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticHumidityColumns);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // radLube
            // 
            resources.ApplyResources(this.radLube, "radLube");
            this.radLube.BackColor = System.Drawing.SystemColors.Window;
            this.radLube.Name = "radLube";
            this.radLube.UseVisualStyleBackColor = false;
            this.radLube.CheckedChanged += new System.EventHandler(this.radLube_CheckedChanged);
            // 
            // radTemperature
            // 
            resources.ApplyResources(this.radTemperature, "radTemperature");
            this.radTemperature.BackColor = System.Drawing.SystemColors.Window;
            this.radTemperature.Checked = true;
            this.radTemperature.Name = "radTemperature";
            this.radTemperature.TabStop = true;
            this.radTemperature.UseVisualStyleBackColor = false;
            this.radTemperature.CheckedChanged += new System.EventHandler(this.radTemperature_CheckedChanged);
            // 
            // radMFL
            // 
            resources.ApplyResources(this.radMFL, "radMFL");
            this.radMFL.BackColor = System.Drawing.SystemColors.Window;
            this.radMFL.Name = "radMFL";
            this.radMFL.UseVisualStyleBackColor = false;
            this.radMFL.CheckedChanged += new System.EventHandler(this.radMFL_CheckedChanged);
            // 
            // radHumidity
            // 
            resources.ApplyResources(this.radHumidity, "radHumidity");
            this.radHumidity.BackColor = System.Drawing.SystemColors.Window;
            this.radHumidity.Name = "radHumidity";
            this.radHumidity.UseVisualStyleBackColor = false;
            this.radHumidity.CheckedChanged += new System.EventHandler(this.radHumidity_CheckedChanged);
            // 
            // radVibration
            // 
            resources.ApplyResources(this.radVibration, "radVibration");
            this.radVibration.BackColor = System.Drawing.SystemColors.Window;
            this.radVibration.Name = "radVibration";
            this.radVibration.UseVisualStyleBackColor = false;
            this.radVibration.CheckedChanged += new System.EventHandler(this.radVibration_CheckedChanged);
            // 
            // radUS
            // 
            resources.ApplyResources(this.radUS, "radUS");
            this.radUS.BackColor = System.Drawing.SystemColors.Window;
            this.radUS.Name = "radUS";
            this.radUS.UseVisualStyleBackColor = false;
            this.radUS.CheckedChanged += new System.EventHandler(this.radUS_CheckedChanged);
            // 
            // radRPM
            // 
            resources.ApplyResources(this.radRPM, "radRPM");
            this.radRPM.Name = "radRPM";
            this.radRPM.UseVisualStyleBackColor = true;
            this.radRPM.CheckedChanged += new System.EventHandler(this.radRPM_CheckedChanged);
            // 
            // uvlStaticLubeColumns
            // 
            this.uvlStaticLubeColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticLubeColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem1.Key = "AlarmIcon";
            ultraListViewItem2.Key = "AlarmLevelName";
            ultraListViewItem3.Key = "SoftID";
            ultraListViewItem4.Key = "SensorName";
            ultraListViewItem5.Key = "MeasuredPrimeValue";
            ultraListViewItem6.Key = "MeasuredPeak";
            ultraListViewItem7.Key = "MeasuredRealPeak";
            ultraListViewItem8.Key = "CrestFactor";
            ultraListViewItem9.Key = "MeasurementDate";
            ultraListViewItem10.Key = "MeasurementTime";
            ultraListViewItem11.Key = "IsMannual";
            ultraListViewItem12.Key = "SensorSerial";
            ultraListViewItem13.Key = "InstrumentSerial";
            ultraListViewItem14.Key = "OperatorName";
            ultraListViewItem15.Key = "Sensitivity";
            ultraListViewItem16.Key = "SensorLCDateTime";
            ultraListViewItem17.Key = "InstrumentLCDateTime";
            ultraListViewItem18.Key = "ResonantFrequency";
            ultraListViewItem19.Key = "MixerFrequency";
            ultraListViewItem20.Key = "Recordtime";
            ultraListViewItem21.Key = "LubeAlarmIcon";
            ultraListViewItem22.Key = "LubeAlarmLevelName";
            ultraListViewItem23.Key = "GreaseType";
            ultraListViewItem24.Key = "NbGreaseShot";
            ultraListViewItem25.Key = "GreaseQty";
            this.uvlStaticLubeColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem1,
            ultraListViewItem2,
            ultraListViewItem3,
            ultraListViewItem4,
            ultraListViewItem5,
            ultraListViewItem6,
            ultraListViewItem7,
            ultraListViewItem8,
            ultraListViewItem9,
            ultraListViewItem10,
            ultraListViewItem11,
            ultraListViewItem12,
            ultraListViewItem13,
            ultraListViewItem14,
            ultraListViewItem15,
            ultraListViewItem16,
            ultraListViewItem17,
            ultraListViewItem18,
            ultraListViewItem19,
            ultraListViewItem20,
            ultraListViewItem21,
            ultraListViewItem22,
            ultraListViewItem23,
            ultraListViewItem24,
            ultraListViewItem25});
            this.uvlStaticLubeColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticLubeColumns, "uvlStaticLubeColumns");
            this.uvlStaticLubeColumns.Name = "uvlStaticLubeColumns";
            this.uvlStaticLubeColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlStaticLubeColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticLubeColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticLubeColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticLubeColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlStaticVibrationColumns
            // 
            this.uvlStaticVibrationColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticVibrationColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem26.Key = "AlarmIcon";
            ultraListViewItem27.Key = "AlarmLevelName";
            ultraListViewItem28.Key = "SoftID";
            ultraListViewItem29.Key = "SensorName";
            ultraListViewItem30.Key = "MeasuredPrimeValue";
            ultraListViewItem31.Key = "MeasuredRealPeak";
            ultraListViewItem32.Key = "CrestFactor";
            ultraListViewItem33.Key = "Speed";
            ultraListViewItem34.Key = "MeasurementDate";
            ultraListViewItem35.Key = "MeasurementTime";
            ultraListViewItem36.Key = "IsMannual";
            ultraListViewItem37.Key = "SensorSerial";
            ultraListViewItem38.Key = "InstrumentSerial";
            ultraListViewItem39.Key = "OperatorName";
            ultraListViewItem40.Key = "Sensitivity";
            ultraListViewItem41.Key = "SensorLCDateTime";
            ultraListViewItem42.Key = "InstrumentLCDateTime";
            ultraListViewItem43.Key = "ResonantFrequency";
            ultraListViewItem44.Key = "MixerFrequency";
            ultraListViewItem45.Key = "Recordtime";
            this.uvlStaticVibrationColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem26,
            ultraListViewItem27,
            ultraListViewItem28,
            ultraListViewItem29,
            ultraListViewItem30,
            ultraListViewItem31,
            ultraListViewItem32,
            ultraListViewItem33,
            ultraListViewItem34,
            ultraListViewItem35,
            ultraListViewItem36,
            ultraListViewItem37,
            ultraListViewItem38,
            ultraListViewItem39,
            ultraListViewItem40,
            ultraListViewItem41,
            ultraListViewItem42,
            ultraListViewItem43,
            ultraListViewItem44,
            ultraListViewItem45});
            this.uvlStaticVibrationColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticVibrationColumns, "uvlStaticVibrationColumns");
            this.uvlStaticVibrationColumns.Name = "uvlStaticVibrationColumns";
            this.uvlStaticVibrationColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlStaticVibrationColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticVibrationColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticVibrationColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticVibrationColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlStaticUSColumns
            // 
            this.uvlStaticUSColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticUSColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem46.Key = "AlarmIcon";
            ultraListViewItem47.Key = "AlarmLevelName";
            ultraListViewItem48.Key = "SoftID";
            ultraListViewItem49.Key = "SensorName";
            ultraListViewItem50.Key = "MeasuredPrimeValue";
            ultraListViewItem51.Key = "MeasuredPeak";
            ultraListViewItem52.Key = "MeasuredRealPeak";
            ultraListViewItem53.Key = "CrestFactor";
            ultraListViewItem54.Key = "MeasurementDate";
            ultraListViewItem55.Key = "MeasurementTime";
            ultraListViewItem56.Key = "IsMannual";
            ultraListViewItem57.Key = "SensorSerial";
            ultraListViewItem58.Key = "InstrumentSerial";
            ultraListViewItem59.Key = "OperatorName";
            ultraListViewItem60.Key = "Sensitivity";
            ultraListViewItem61.Key = "SensorLCDateTime";
            ultraListViewItem62.Key = "InstrumentLCDateTime";
            ultraListViewItem63.Key = "ResonantFrequency";
            ultraListViewItem64.Key = "MixerFrequency";
            ultraListViewItem65.Key = "Recordtime";
            this.uvlStaticUSColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem46,
            ultraListViewItem47,
            ultraListViewItem48,
            ultraListViewItem49,
            ultraListViewItem50,
            ultraListViewItem51,
            ultraListViewItem52,
            ultraListViewItem53,
            ultraListViewItem54,
            ultraListViewItem55,
            ultraListViewItem56,
            ultraListViewItem57,
            ultraListViewItem58,
            ultraListViewItem59,
            ultraListViewItem60,
            ultraListViewItem61,
            ultraListViewItem62,
            ultraListViewItem63,
            ultraListViewItem64,
            ultraListViewItem65});
            this.uvlStaticUSColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticUSColumns, "uvlStaticUSColumns");
            this.uvlStaticUSColumns.Name = "uvlStaticUSColumns";
            this.uvlStaticUSColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlStaticUSColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticUSColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticUSColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticUSColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlTemperatureColumns
            // 
            this.uvlTemperatureColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlTemperatureColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem66.Key = "SoftID";
            ultraListViewItem67.Key = "SensorName";
            ultraListViewItem68.Key = "MeasuredPrimeValue";
            ultraListViewItem69.Key = "Emissivity";
            ultraListViewItem70.Key = "MeasurementDate";
            ultraListViewItem71.Key = "MeasurementTime";
            ultraListViewItem72.Key = "IsMannual";
            ultraListViewItem73.Key = "SensorSerial";
            ultraListViewItem74.Key = "InstrumentSerial";
            ultraListViewItem75.Key = "OperatorName";
            ultraListViewItem76.Key = "SensorLCDateTime";
            ultraListViewItem77.Key = "InstrumentLCDateTime";
            this.uvlTemperatureColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem66,
            ultraListViewItem67,
            ultraListViewItem68,
            ultraListViewItem69,
            ultraListViewItem70,
            ultraListViewItem71,
            ultraListViewItem72,
            ultraListViewItem73,
            ultraListViewItem74,
            ultraListViewItem75,
            ultraListViewItem76,
            ultraListViewItem77});
            this.uvlTemperatureColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlTemperatureColumns, "uvlTemperatureColumns");
            this.uvlTemperatureColumns.Name = "uvlTemperatureColumns";
            this.uvlTemperatureColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlTemperatureColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlTemperatureColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlTemperatureColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlTemperatureColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlMFLColumns
            // 
            this.uvlMFLColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlMFLColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem78.Key = "AlarmIcon";
            ultraListViewItem79.Key = "AlarmLevelName";
            ultraListViewItem80.Key = "SoftID";
            ultraListViewItem81.Key = "SensorName";
            ultraListViewItem82.Key = "MeasuredPrimeValue";
            ultraListViewItem83.Key = "MeasurementDate";
            ultraListViewItem84.Key = "MeasurementTime";
            ultraListViewItem85.Key = "IsMannual";
            ultraListViewItem86.Key = "SensorSerial";
            ultraListViewItem87.Key = "InstrumentSerial";
            ultraListViewItem88.Key = "OperatorName";
            ultraListViewItem89.Key = "SensorLCDateTime";
            ultraListViewItem90.Key = "InstrumentLCDateTime";
            this.uvlMFLColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem78,
            ultraListViewItem79,
            ultraListViewItem80,
            ultraListViewItem81,
            ultraListViewItem82,
            ultraListViewItem83,
            ultraListViewItem84,
            ultraListViewItem85,
            ultraListViewItem86,
            ultraListViewItem87,
            ultraListViewItem88,
            ultraListViewItem89,
            ultraListViewItem90});
            this.uvlMFLColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlMFLColumns, "uvlMFLColumns");
            this.uvlMFLColumns.Name = "uvlMFLColumns";
            this.uvlMFLColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlMFLColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlMFLColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlMFLColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlMFLColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlRPMColumns
            // 
            this.uvlRPMColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlRPMColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem91.Key = "SoftID";
            ultraListViewItem92.Key = "SensorName";
            ultraListViewItem93.Key = "MeasuredPrimeValue";
            ultraListViewItem94.Key = "MeasurementDate";
            ultraListViewItem95.Key = "MeasurementTime";
            ultraListViewItem96.Key = "IsMannual";
            ultraListViewItem97.Key = "SensorSerial";
            ultraListViewItem98.Key = "InstrumentSerial";
            ultraListViewItem99.Key = "OperatorName";
            ultraListViewItem100.Key = "SensorLCDateTime";
            ultraListViewItem101.Key = "InstrumentLCDateTime";
            this.uvlRPMColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem91,
            ultraListViewItem92,
            ultraListViewItem93,
            ultraListViewItem94,
            ultraListViewItem95,
            ultraListViewItem96,
            ultraListViewItem97,
            ultraListViewItem98,
            ultraListViewItem99,
            ultraListViewItem100,
            ultraListViewItem101});
            this.uvlRPMColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlRPMColumns, "uvlRPMColumns");
            this.uvlRPMColumns.Name = "uvlRPMColumns";
            this.uvlRPMColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlRPMColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlRPMColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlRPMColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlRPMColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlStaticHumidityColumns
            // 
            this.uvlStaticHumidityColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticHumidityColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem102.Key = "AlarmIcon";
            ultraListViewItem103.Key = "AlarmLevelName";
            ultraListViewItem104.Key = "SoftID";
            ultraListViewItem105.Key = "SensorName";
            ultraListViewItem106.Key = "MeasuredPrimeValue";
            ultraListViewItem107.Key = "DewPointValue";
            ultraListViewItem108.Key = "MeasuredRelativeHumidityValue";
            ultraListViewItem109.Key = "MeasurementDate";
            ultraListViewItem110.Key = "MeasurementTime";
            ultraListViewItem111.Key = "IsMannual";
            ultraListViewItem112.Key = "SensorSerial";
            ultraListViewItem113.Key = "InstrumentSerial";
            ultraListViewItem114.Key = "OperatorName";
            ultraListViewItem115.Key = "SensorLCDateTime";
            ultraListViewItem116.Key = "InstrumentLCDateTime";
            this.uvlStaticHumidityColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem102,
            ultraListViewItem103,
            ultraListViewItem104,
            ultraListViewItem105,
            ultraListViewItem106,
            ultraListViewItem107,
            ultraListViewItem108,
            ultraListViewItem109,
            ultraListViewItem110,
            ultraListViewItem111,
            ultraListViewItem112,
            ultraListViewItem113,
            ultraListViewItem114,
            ultraListViewItem115,
            ultraListViewItem116});
            this.uvlStaticHumidityColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticHumidityColumns, "uvlStaticHumidityColumns");
            this.uvlStaticHumidityColumns.Name = "uvlStaticHumidityColumns";
            this.uvlStaticHumidityColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlStaticHumidityColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticHumidityColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticHumidityColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticHumidityColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.radDynamicVibration);
            this.ultraTabPageControl4.Controls.Add(this.radDynamicUS);
            this.ultraTabPageControl4.Controls.Add(this.uvlDynamicVibrationColumns);
            this.ultraTabPageControl4.Controls.Add(this.uvlDynamicUSColumns);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // radDynamicVibration
            // 
            resources.ApplyResources(this.radDynamicVibration, "radDynamicVibration");
            this.radDynamicVibration.Name = "radDynamicVibration";
            this.radDynamicVibration.UseVisualStyleBackColor = true;
            this.radDynamicVibration.CheckedChanged += new System.EventHandler(this.radDynamicVibration_CheckedChanged);
            // 
            // radDynamicUS
            // 
            resources.ApplyResources(this.radDynamicUS, "radDynamicUS");
            this.radDynamicUS.Checked = true;
            this.radDynamicUS.Name = "radDynamicUS";
            this.radDynamicUS.TabStop = true;
            this.radDynamicUS.UseVisualStyleBackColor = true;
            this.radDynamicUS.CheckedChanged += new System.EventHandler(this.radDynamicUS_CheckedChanged);
            // 
            // uvlDynamicVibrationColumns
            // 
            this.uvlDynamicVibrationColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraListViewItem117.Key = "SoftID";
            ultraListViewItem118.Key = "SensorName";
            ultraListViewItem119.Key = "MeasurementDate";
            ultraListViewItem120.Key = "MeasurementTime";
            ultraListViewItem121.Key = "MeasuredPrimeValue";
            ultraListViewItem122.Key = "MeasuredRealPeak";
            ultraListViewItem123.Key = "CrestFactor";
            ultraListViewItem124.Key = "Speed";
            ultraListViewItem125.Key = "IsMannual";
            ultraListViewItem126.Key = "SensorSerial";
            ultraListViewItem127.Key = "InstrumentSerial";
            ultraListViewItem128.Key = "WaveFileName";
            ultraListViewItem129.Key = "SampleRate";
            ultraListViewItem130.Key = "LengthInSeconds";
            ultraListViewItem131.Key = "BitsPerSample";
            ultraListViewItem132.Key = "OperatorName";
            ultraListViewItem133.Key = "Sensitivity";
            ultraListViewItem134.Key = "SensorLCDateTime";
            ultraListViewItem135.Key = "InstrumentLCDateTime";
            ultraListViewItem136.Key = "ResonantFrequency";
            ultraListViewItem137.Key = "MixerFrequency";
            this.uvlDynamicVibrationColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem117,
            ultraListViewItem118,
            ultraListViewItem119,
            ultraListViewItem120,
            ultraListViewItem121,
            ultraListViewItem122,
            ultraListViewItem123,
            ultraListViewItem124,
            ultraListViewItem125,
            ultraListViewItem126,
            ultraListViewItem127,
            ultraListViewItem128,
            ultraListViewItem129,
            ultraListViewItem130,
            ultraListViewItem131,
            ultraListViewItem132,
            ultraListViewItem133,
            ultraListViewItem134,
            ultraListViewItem135,
            ultraListViewItem136,
            ultraListViewItem137});
            this.uvlDynamicVibrationColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlDynamicVibrationColumns, "uvlDynamicVibrationColumns");
            this.uvlDynamicVibrationColumns.Name = "uvlDynamicVibrationColumns";
            this.uvlDynamicVibrationColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlDynamicVibrationColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlDynamicVibrationColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlDynamicVibrationColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlDynamicVibrationColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlDynamicUSColumns
            // 
            this.uvlDynamicUSColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraListViewItem138.Key = "SoftID";
            ultraListViewItem139.Key = "SensorName";
            ultraListViewItem140.Key = "MeasuredPrimeValue";
            ultraListViewItem141.Key = "MeasuredPeak";
            ultraListViewItem142.Key = "MeasuredRealPeak";
            ultraListViewItem143.Key = "CrestFactor";
            ultraListViewItem144.Key = "MeasurementDate";
            ultraListViewItem145.Key = "MeasurementTime";
            ultraListViewItem146.Key = "IsMannual";
            ultraListViewItem147.Key = "SensorSerial";
            ultraListViewItem148.Key = "InstrumentSerial";
            ultraListViewItem149.Key = "WaveFileName";
            ultraListViewItem150.Key = "SampleRate";
            ultraListViewItem151.Key = "LengthInSeconds";
            ultraListViewItem152.Key = "BitsPerSample";
            ultraListViewItem153.Key = "OperatorName";
            ultraListViewItem154.Key = "Sensitivity";
            ultraListViewItem155.Key = "SensorLCDateTime";
            ultraListViewItem156.Key = "InstrumentLCDateTime";
            ultraListViewItem157.Key = "ResonantFrequency";
            ultraListViewItem158.Key = "MixerFrequency";
            this.uvlDynamicUSColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem138,
            ultraListViewItem139,
            ultraListViewItem140,
            ultraListViewItem141,
            ultraListViewItem142,
            ultraListViewItem143,
            ultraListViewItem144,
            ultraListViewItem145,
            ultraListViewItem146,
            ultraListViewItem147,
            ultraListViewItem148,
            ultraListViewItem149,
            ultraListViewItem150,
            ultraListViewItem151,
            ultraListViewItem152,
            ultraListViewItem153,
            ultraListViewItem154,
            ultraListViewItem155,
            ultraListViewItem156,
            ultraListViewItem157,
            ultraListViewItem158});
            this.uvlDynamicUSColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlDynamicUSColumns, "uvlDynamicUSColumns");
            this.uvlDynamicUSColumns.Name = "uvlDynamicUSColumns";
            this.uvlDynamicUSColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlDynamicUSColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlDynamicUSColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlDynamicUSColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlDynamicUSColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl3.Controls.Add(this.radDynamic);
            this.ultraTabPageControl3.Controls.Add(this.radStatic);
            this.ultraTabPageControl3.Controls.Add(this.uvlSensors);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // radDynamic
            // 
            resources.ApplyResources(this.radDynamic, "radDynamic");
            this.radDynamic.BackColor = System.Drawing.SystemColors.Window;
            this.radDynamic.Name = "radDynamic";
            this.radDynamic.UseVisualStyleBackColor = false;
            this.radDynamic.CheckedChanged += new System.EventHandler(this.radDynamic_CheckedChanged);
            // 
            // radStatic
            // 
            resources.ApplyResources(this.radStatic, "radStatic");
            this.radStatic.BackColor = System.Drawing.SystemColors.Window;
            this.radStatic.Checked = true;
            this.radStatic.Name = "radStatic";
            this.radStatic.TabStop = true;
            this.radStatic.UseVisualStyleBackColor = false;
            this.radStatic.CheckedChanged += new System.EventHandler(this.radStatic_CheckedChanged);
            // 
            // uvlSensors
            // 
            this.uvlSensors.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlSensors.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.uvlSensors.ItemSettings.DefaultImage = global::UltraWave_Suite.Properties.Resources.rename_f2;
            resources.ApplyResources(this.uvlSensors, "uvlSensors");
            this.uvlSensors.Name = "uvlSensors";
            this.uvlSensors.ScrollBarLook.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.uvlSensors.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.uvlSensors.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlSensors.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlSensors.ViewSettingsList.ColumnWidth = 160;
            this.uvlSensors.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.uvlSensors.ViewSettingsList.MultiColumn = false;
            // 
            // utParameters
            // 
            this.utParameters.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utParameters.Controls.Add(this.ultraTabPageControl1);
            this.utParameters.Controls.Add(this.ultraTabPageControl2);
            this.utParameters.Controls.Add(this.ultraTabPageControl3);
            this.utParameters.Controls.Add(this.ultraTabPageControl4);
            resources.ApplyResources(this.utParameters, "utParameters");
            this.utParameters.Name = "utParameters";
            this.utParameters.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "kMeasurements";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "kBColumns";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab4.Key = "kEColumns";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab3.Key = "kSensors";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.utParameters.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab4,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmMesParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.utParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMesParameter";
            this.Load += new System.EventHandler(this.frmMesParameter_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMesParameter_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uoptMesOptions)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticLubeColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticVibrationColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticUSColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlTemperatureColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlMFLColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlRPMColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticHumidityColumns)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicVibrationColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicUSColumns)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlSensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utParameters)).EndInit();
            this.utParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Infragistics.Win.UltraWinTabControl.UltraTabControl utParameters;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpToDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpFromDate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtMostRecent;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uoptMesOptions;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticUSColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlSensors;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinListView.UltraListView uvlDynamicUSColumns;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.RadioButton radDynamic;
        private System.Windows.Forms.RadioButton radStatic;
        private Infragistics.Win.UltraWinListView.UltraListView uvlRPMColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticHumidityColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticVibrationColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlDynamicVibrationColumns;
        private System.Windows.Forms.RadioButton radVibration;
        private System.Windows.Forms.RadioButton radUS;
        private System.Windows.Forms.RadioButton radRPM;
        private System.Windows.Forms.RadioButton radDynamicVibration;
        private System.Windows.Forms.RadioButton radDynamicUS;
        private System.Windows.Forms.RadioButton radHumidity;
        private Infragistics.Win.UltraWinListView.UltraListView uvlTemperatureColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlMFLColumns;
        private System.Windows.Forms.RadioButton radTemperature;
        private System.Windows.Forms.RadioButton radMFL;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticLubeColumns;
        private System.Windows.Forms.RadioButton radLube;
    }
}
