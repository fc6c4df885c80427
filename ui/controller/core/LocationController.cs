/*
 * Empty controller for locations; it holds no state or behaviour.
 */
namespace pl.com.lanvilia.merp.ui.controller.core
{
    public class LocationController
    {
        public LocationController()
        {
        }
    }
}
