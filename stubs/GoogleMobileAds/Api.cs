// Stand-in for the Google Mobile Ads package: the namespace that SC_Manager names, nothing in it.
namespace GoogleMobileAds.Api
{
}
