// Stand-in for the Google in-app billing plug-in: logs the request, buys nothing.
using System;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku) => Console.WriteLine("GoogleIAB: purchase " + sku + " (unpaid)");
}
