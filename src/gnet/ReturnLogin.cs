/*
 * Handles the login reply by branching on result. For 50039, the name view opens and the account
 * is saved locally. For 50000, the account is saved, the clock component is seeded from timestamp,
 * a receipt check is sent for each stored pending record, and a series of state requests follows.
 * For 50004, an error is shown whose callback opens a URL from SystemPropertyDB and shuts down.
 * Any other result shows the error and shuts down at once. The wire order is result, timestamp as
 * a long, then uuid as UTF-8.
 */
using GNET.Common;
using GNET.IO;
using System;
using UnityEngine;
using GNET;
using System.Text;
namespace gnet
{
    public class ReturnLogin : Protocol
    {
        public static readonly int PROTOCOL_TYPE;
        public static readonly int PROTOCOL_SIZE;
        public static readonly int PROTOCOL_PRIO;
        public int result;
        public long timestamp;
        public string uuid;
        public ReturnLogin()
            : base(ReturnLogin.PROTOCOL_TYPE, ReturnLogin.PROTOCOL_SIZE, ReturnLogin.PROTOCOL_PRIO)
        {
            this.result = 0;
            this.timestamp = 0L;
            this.uuid = string.Empty;
        }
        public ReturnLogin(int _result_, long _timestamp_, string _uuid_)
            : base(ReturnLogin.PROTOCOL_TYPE, ReturnLogin.PROTOCOL_SIZE, ReturnLogin.PROTOCOL_PRIO)
        {
            this.result = _result_;
            this.timestamp = _timestamp_;
            this.uuid = string.Copy(_uuid_);
        }
        static ReturnLogin()
        {
            ReturnLogin.PROTOCOL_TYPE = 65542;
            ReturnLogin.PROTOCOL_SIZE = 256;
            ReturnLogin.PROTOCOL_PRIO = 1;
            ReturnLogin returnLogin = new ReturnLogin();
            Protocol.Register(ReturnLogin.PROTOCOL_TYPE, returnLogin);
        }
        public override void Process(Manager manager, Session session)
        {
            // The loading indicator is hidden before branching, so it is cleared on every result.
            MainStart.Loading(false, 0);
            Debug.Log("===================== receive ReturnLogin at:" + Time.realtimeSinceStartup);
            // Credentials are read before branching, but only the 50039 and 50000 branches save
            // them.
            string username = LoginHelper.Instance.UserName;
            string passwd = LoginHelper.Instance.Password;
            if (50039 == this.result)
            {
                GameStart.Transmit(ViewIndex.NAMEVIEW, null, true);
                Utils.SaveLocalAccountInfo(username, passwd);
            }
            else if (50000 == this.result)
            {
                Debug.Log("===================== uuid:" + uuid + ", gamestart uuid:" + Utils.uuid);
                Utils.SaveLocalAccountInfo(username, passwd);
                // The object "Common/time" must exist and carry a TimeCount: GameObject.Find
                // returns null otherwise, and GetComponent would then throw. The timestamp is set
                // before initTime so that initTime sees the server value.
                TimeCount count = GameObject.Find("Common/time").GetComponent<TimeCount>();
                count.timestamp = timestamp;
                count.initTime();
                MainStart.manager.SendProtocol(new RequestGetTaskInfo());
                RequestGetActivityInfo requestGetActivityInfo = new RequestGetActivityInfo();
                MainStart.manager.SendProtocol(requestGetActivityInfo);
                // The flag is reset to false before the boss request is sent.
                Utils.showBoss = false;
                RequestOpenBoss requestOpenBoss = new RequestOpenBoss();
                MainStart.manager.SendProtocol(requestOpenBoss);
                //获取角色信息
                RequestRoleInfo requestRoleInfo = new RequestRoleInfo();
                requestRoleInfo.flag = 0;
                MainStart.manager.SendProtocol(requestRoleInfo);
                //重复支付订单
                string _recipt = PlayerPrefs.GetString(Utils.RECIPT, string.Empty);
                string[] _r = _recipt.Split('|');
                _recipt = string.Empty;
                foreach (string _j in _r)
                {
                    string[] _dr = _j.Split('^');
                    // Records that do not split into exactly two parts are skipped. For example,
                    // "a^b|c^d|e" sends checks for "a" and "c" and skips "e"; an empty stored
                    // value sends nothing.
                    if (_dr.Length != 2)
                    {
                        continue;
                    }
                    RequestCheckReceipt requestCheckReceipt = new RequestCheckReceipt();
                    // Only the first field of each record is sent; the second is read past.
                    requestCheckReceipt.data = _dr[0];
                    MainStart.manager.SendProtocol(requestCheckReceipt);
                }

                //每日充值榜
                RequestDailyRankInfo request1 = new RequestDailyRankInfo();
                MainStart.manager.SendProtocol(request1);
                //请求体力商店信息
                RequestApStore requestApStore = new RequestApStore();
                MainStart.manager.SendProtocol(requestApStore);
                //免费扭蛋
                RequestFreeEggTime requestFreeEggTime = new RequestFreeEggTime();
                MainStart.manager.SendProtocol(requestFreeEggTime);
                MainStart.manager.SendProtocol(new RequestUserMatchRate());
                //邀请码
                MainStart.manager.SendProtocol(new RequestInvitationCode());
                //体力
                MainStart.manager.SendProtocol(new RequestGetLuck());
                //钻石花费信息
                MainStart.manager.SendProtocol(new RequestNeedGem());
                //vip
                MainStart.manager.SendProtocol(new RequestGetVipLevel());
                //获取队伍状态
                MainStart.manager.SendProtocol(new RequestGetTeamInfo(0));
                //查询商城商品信息
                RequestGetBuyStatus requestGetBuyStatus = new RequestGetBuyStatus();
                MainStart.manager.SendProtocol(requestGetBuyStatus);
            }
            else if (50004 == this.result)
            {
                // For 50004, the shutdown sits inside the callback given to ShowError, not on the
                // next line as it does in the last branch.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), new Callback(() =>
                {
                    Application.OpenURL(SystemPropertyDB.getValue(38));
                    MainStart.Shutdown(true, true);
                }));
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
                // For every other result, the error is shown and Shutdown is called immediately.
                MainStart.Shutdown(true, true);
            }
        }
        public override int getType()
        {
            return ReturnLogin.PROTOCOL_TYPE;
        }
        public override object Clone()
        {
            return new ReturnLogin(this.result, this.timestamp, this.uuid);
        }
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.result);
            _os_.marshal(this.timestamp);
            _os_.marshal(this.uuid, "UTF-8");
            return _os_;
        }
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.result = _os_.unmarshal_int();
            this.timestamp = _os_.unmarshal_long();
            // The uuid is decoded under the same "UTF-8" name that marshal uses, and is read last.
            this.uuid = _os_.unmarshal_String("UTF-8");
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnLogin)))
            {
                ReturnLogin returnLogin = (ReturnLogin)_o1_;
                // The uuid is compared by string value, so this instance's uuid must be non-null.
                return this.result == returnLogin.result && this.timestamp == returnLogin.timestamp && this.uuid.Equals(returnLogin.uuid);
            }
            return false;
        }
        public override int GetHashCode()
        {
            int num = 0;
            num += this.result;
            // The cast keeps the low 32 bits of the timestamp, so timestamps that differ by a
            // multiple of 2^32 add the same amount to the hash.
            num += (int)this.timestamp;
            return num + this.uuid.GetHashCode();
        }
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("(");
            stringBuilder.Append(this.result).Append(",");
            stringBuilder.Append(this.timestamp).Append(",");
            // The uuid's length is printed instead of its text. For example, result 50000,
            // timestamp 12 and a 36-character uuid print "(50000,12,T36,)".
            stringBuilder.Append("T").Append(this.uuid.Length).Append(",");
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }
    }
}
