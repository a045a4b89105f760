/*
 * Bundles a step event, hub information, list information and an array of entity data into one
 * result object; the constructor sets nothing, so every property starts null.
 */
using alnevan.galnelio.appList;
using alnevan.galnelio.ui;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.ui
{
    public class HubViewResult
    {
        /// <summary>
        /// Holds the information StepInfo (ie. StarAction, CancelAction, CompleteAction)
        /// </summary>
        public StepEvent Step { get; set; }
        public HubInfo HubInfo { get; set; }
        public AppListInfo ListInfo { get; set; }
        public EntityData[] EntityDatas { get; set; }

        public HubViewResult()
        {
        }
    }
}
