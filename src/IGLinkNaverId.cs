/*
 * Login contract: init with client credentials, then login, logout, login check and profile
 * request.
 */
using System;

public interface IGLinkNaverId {
	void init(String clientId, String clientSecret);
	void login();
	void logout();
	bool isLogin();
	void getProfile();
}
