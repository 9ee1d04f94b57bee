/*
 * Saves the overlay picked in ucOverlayList when the save button is clicked, choosing the path by
 * _CurrentMode. In system-setting mode the settings go into a new list, are written through
 * _ConfigManager and then reloaded; in graph-setting mode they replace one of three lists the form
 * keeps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;


namespace UltraWave_Suite.SystemConfig
{
	public partial class frmBasicTrendingDefaults : Form
	{

		private void SaveOverlay()
		{
			// Any other mode saves nothing.
			if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.SystemSetting)
				SaveOverlaySystemSettings();
			else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
				SaveOverlayGraphSettings();
		}

		private void cmdSaveOlay_Click(object sender, EventArgs e)
		{
			SaveOverlay();
		}

		private void SaveOverlaySystemSettings()
		{
			List<SysConfig> SettingSet = new List<SysConfig>();
			// The combo value must be numeric text, or Convert.ToInt32 throws.
			AddOverlaySettings((SysConfigBusinessLogic.SysConfigTypes) (Convert.ToInt32(ucOverlayList.Value.ToString())), SettingSet);
			// The reload runs only when the update returns true.
			if (_ConfigManager.UpdateSystemSettings(SettingSet))
			{
				_ConfigManager.ReloadStaticTrendingOverlaySettings((SysConfigBusinessLogic.SysConfigTypes) (Convert.ToInt32(ucOverlayList.Value.ToString())));
			}
		}

		private void SaveOverlayGraphSettings()
		{
			var _with18 = (SysConfigBusinessLogic.SysConfigTypes) (Convert.ToInt32(ucOverlayList.Value.ToString()));
			if (_with18 == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne)
			{
				// Clearing first leaves this list with only what AddOverlaySettings puts in now. A
				// value matching none of the three overlays changes no list.
				_OverlayOneSettings.Clear();
				AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne, _OverlayOneSettings);
			}
			else if (_with18 == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo)
			{
				_OverlayTwoSettings.Clear();
				AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo, _OverlayTwoSettings);
			}
			else if (_with18 == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree)
			{
				_OverlayThreeSettings.Clear();
				AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree, _OverlayThreeSettings);
			}
		}
	}
}
