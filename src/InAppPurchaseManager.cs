public class InAppPurchaseManager {
	public static string[] allSkus={"cashpack1","cashpack2","cashpack3","cashpack4","cashpack5","unlockallcoasters","unlockalllevels"};
}
