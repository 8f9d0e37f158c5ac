/// <summary>
/// Reports a new user, or a paying user with amount, product code, currency and market.
/// </summary>
public interface IGLinkStatistics {
	void sendNewUser(string gameUserId, string market);
	void sendPayUser(string gameUserId, double pay, string productCode, string currency, string market);
}
