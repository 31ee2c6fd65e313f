/*
 * Adds nothing to its base; it only inherits change notification and annotation-based validation.
 */
using System.Xml.Serialization;

namespace CALRITRA.Compagnons.VALMETOR.Framework
{
    public class ClientModelV2 : ValidatableBindableBase
    {
        public ClientModelV2() : base()
        {
        }
    }
}
