namespace UltraWave_Suite.SystemConfig
{
    partial class frmBasicTrendingDefaults
    {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void uceSensorGroup_SelectionChanged(object sender, System.EventArgs e)
        {
            ultraPanelUS.Visible = false;
            ultraPanelTemperature.Visible = false;
            ultraPanelRPM.Visible = false;
            ultraPanelMFL.Visible = false;
            ultraPanelHumidity.Visible = false;
            ultraPanelAccelero.Visible = false;
            ultraPanelAll.Visible = false;
            switch (uceSensorGroup.SelectedItem.DataValue.ToString())
            {
                case "Ultrasound":
                    ultraPanelUS.Visible = true;
                    break;
                case "Temperature":
                    ultraPanelTemperature.Visible = true;
                    break;
                case "RPM":
                    ultraPanelRPM.Visible = true;
                    break;
                case "MFL":
                    ultraPanelMFL.Visible = true;
                    break;
                case "Humidity":
                    ultraPanelHumidity.Visible = true;
                    break;
                case "Vibration":
                    ultraPanelAccelero.Visible = true;
                    break;
                case "All":
                    ultraPanelAll.Visible = true;
                    break;
            }
        }

        private void uceOverSensorGroup_ValueChanged(object sender, System.EventArgs e)
        {
            ultraPanelOverlayUS.Visible = false;
            ultraPanelOverTemperature.Visible = false;
            ultraPanelOverRPM.Visible = false;
            ultraPanelOverMFL.Visible = false;
            ultraPanelOverHumidity.Visible = false;
            ultraPanelOverAccelero.Visible = false;
            switch (uceOverSensorGroup.SelectedItem.DataValue.ToString())
            {
                case "Ultrasound":
                    ultraPanelOverlayUS.Visible = true;
                    break;
                case "Temperature":
                    ultraPanelOverTemperature.Visible = true;
                    break;
                case "RPM":
                    ultraPanelOverRPM.Visible = true;
                    break;
                case "MFL":
                    ultraPanelOverMFL.Visible = true;
                    break;
                case "Humidity":
                    ultraPanelOverHumidity.Visible = true;
                    break;
                case "Vibration":
                    ultraPanelOverAccelero.Visible = true;
                    break;
            }
        }
    }
}
