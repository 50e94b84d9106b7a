// Stand-in for the Umeng share SDK's Platform type (the share target handed to UmengDelegate.shareCallback).
// There is no Umeng SDK here; nothing shares.
public enum Platform { WEIXIN, WEIXIN_CIRCLE, QQ, QZONE, SINA }
