/// <summary>
/// The routed screens, in the order GameStart.InitPanel adds their panels to GameStart.panels:
/// TweenCompleted shows and hides panels[(int)view], so each value is its panel's position there.
/// </summary>
public enum ViewIndex
{
	MINVIEW,            // titlePanel
	LOGINVIEW,          // loginPanel
	LOGINVIEW_TAI,      // loginPanel_tai
	SIGNUPVIEW,         // signupPanel
	SIGNUPVIEW_ENG,     // signupEngPanel
	SIGNUPVIEW_TAI,     // signupPanel_tai
	MAINVIEW,           // mainPanel
	NAMEVIEW,           // namePanel
	MAILVIEW,           // mailPanel
	ZUCHEVIEW,          // zuchePanel
	DISPLAYVIEW,        // displayPanel
	ROLEVIEW,           // rolePanel
	ROLEDETAILVIEW,     // roledetailPanel
	MAPVIEW,            // mapPanel
	STOREVIEW,          // shangchengPanel
	IAPVIEW,            // chongzhiPanel
	GOLDVIEW,           // goldPanel
	WORLDMAPVIEW,       // worldmapPanel
	HCVIEW,             // hechengPanel
	DEVELOP,            // Develop
	QIANGHUA,           // qiangHua
	RISAIVIEW,          // risaiPanel
	BOSSVIEW,           // bossPanel
	VIPVIEW,            // VIPPanel
	cheduiPanel,        // cheduiPanel
	CDMPanel,           // CDMPanel
	HUODONGVIEW,        // huoDongPanel
	SAODANGVIEW,        // saodangPanel
	HAOYOUCHEDUI,       // haoyouCheduiPanel
	BLUEPRINT,          // BlueprintPanel
	TIANTIVIEW,         // liansaiPanel
	SHEJIAOVIEW,        // shejiaoPanel
	EVENTVIEW,          // eventPanel
	HAOYOULIWUVIEW,     // haoyouliwuPanel
	ITEMSVIEW           // itemsPanel
}
