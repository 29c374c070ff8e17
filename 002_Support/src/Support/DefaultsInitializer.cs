/*
 * Constructing an instance calls RenderDefaults.Enable() as a side effect.
 */
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Base;

namespace Support
{
  class DefaultsInitializer {
    public DefaultsInitializer()
    {
      RenderDefaults.Enable();
    }
  }
}
