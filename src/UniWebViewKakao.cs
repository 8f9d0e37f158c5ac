/// @file UniWebViewKakao.cs

/// A delegate for Kakao SDK related methods.
///
/// Besides @ref UniWebView/StringDelegate "StringDelegate", this type of delegate also receives
/// a bool flag, which indicates whether the method takes effect or not. Because all methods
/// related to Kakao SDK is delayed call, this delegate no longer need to deal with "-1" as failure.
public delegate void _KakaoDelegate(bool bResult, string str);
