/*
 * Builds a map request for a box around a typed Quo position, downloads the image into the save
 * folder under the nearest settlement's name, then writes a Quo config for that map. The layer
 * list is built from two comma-separated settings. The property grid edits the live settings
 * object, which is saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

using BelriRio.GPSCoords;
using BelriRio.WMS2Quo.Properties;

namespace BelriRio.WMS2Quo {
    public partial class MainForm : Form {

        public MainForm() {
            InitializeComponent();

            // Codes and names pair by index, so LayerNames needs at least as many entries as
            // LayerCodes or the loop throws.
            string[] LayerCodes = Settings.Default.LayerCodes.Split(',');
            string[] LayerNames = Settings.Default.LayerNames.Split(',');
            for (int i = 0; i < LayerCodes.Length; i++) {
                clbLayers.Items.Add(new LayerListItem(LayerCodes[i], LayerNames[i]));
            }
            // Grid edits apply to Settings.Default directly, so the next click already uses them.
            pgSettings.SelectedObject = Settings.Default;
        }

        /// <summary>
        /// Gets the map of the box around the Quo position, saves it under the name of the
        /// nearest settlement and writes its Quo config file beside it.
        /// </summary>
        private void btnGetMap_Click(object sender, EventArgs e) {
            try {
                QuoUtils Quo = new QuoUtils();
                LatLon WGS84 = Quo.LatLonfromQuo(txtQuoPosition.Text);
                string BBox = new WMSUtils().Box(WGS84);
                string NearestName = new GeonamesFetcher().FindNearestName(WGS84);

                List<string> Layers = new List<string>();
                foreach (LayerListItem Layer in clbLayers.CheckedItems) {
                    Layers.Add(Layer.Code);
                }
                string ImageSide = Settings.Default.ImageSidePx.ToString();
                string URL = Settings.Default.WMSURL_GetMap.Replace("__bbox__", BBox);
                // Width and height share one value, so an ImageSidePx of 512 requests a square 512
                // by 512 image.
                URL = URL.Replace("__width__", ImageSide).Replace("__height__", ImageSide);
                URL = URL.Replace("__layers__", string.Join(",", Layers)).Replace("__styles__", "");

                string MapPath = Path.Combine(Settings.Default.SaveToFolder, NearestName + Settings.Default.SaveFileExt);
                using (WebClient Client = new WebClient()) {
                    Client.DownloadFile(URL, MapPath);
                }
                // Reached only if the download succeeded; any earlier exception skips the config
                // and shows its message instead.
                Quo.WriteConfig(NearestName, BBox);
                lblStatus.Text = "Saved " + MapPath;
            } catch (Exception ex) {
                lblStatus.Text = ex.Message;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            Settings.Default.Save();
        }
    }
}
