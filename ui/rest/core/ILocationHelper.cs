/*
 * Contract for reading locations that match a given location.
 */
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest.core
{
    public interface ILocationHelper
    {
        object GetLocations(CoreLocation location);
    }
}
