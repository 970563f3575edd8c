/*
 * Constructing an instance calls the license helper to read a product key, then validates its
 * LoadedProdKey.
 */
using Microsoft.Practices.Unity;
using GeoSoilDatabase;
using ReportModule.View;
using ReportModule.ViewModel;
using GeoCommonUtils;

class ILLicenseModule
{
   public ILLicenseModule()
   {
      StaticLicenseHelper.ReadProductKeyFrom();
      StaticLicenseHelper.ValidateLoadedProductKey(StaticLicenseHelper.LoadedProdKey);
   }
}
