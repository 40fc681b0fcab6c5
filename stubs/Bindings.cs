// Stand-ins for the Giftiz reward service's binding and the AdBuddiz ad service's binding: neither
// service is reached; each counts its calls so that a run can read them.
public static class GiftizBinding {
	public static int missionsCompleted;

	public static void missionComplete() {
		missionsCompleted++;
	}
}

public static class AdBuddizBinding {
	public static int adsShown;

	public static void showAd() {
		adsShown++;
	}
}
