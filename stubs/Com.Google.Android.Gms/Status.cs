// Stand-in for Google Play services (Com.Google.Android.Gms.Common.Api): the Status that Result names.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}
}
