using GeoCommonUtils;

namespace IL_License
{
}
