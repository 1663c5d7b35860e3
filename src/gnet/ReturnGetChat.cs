/*
 * Carries the server's reply that holds a batch of chat entries, decodes it from an OctetsStream,
 * and routes it to one of two chat-list components in the chat panel. The static constructor
 * registers a default instance under PROTOCOL_TYPE. unmarshal fills result, chats, index and
 * chat_id in wire order, and Process then reads result and chat_id to decide where the whole
 * message goes. marshal and unmarshal must keep the same field order: result, element count, each
 * ChatInfos, index, chat_id.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetChat : GNET.IO.Protocol
    {
        /// <summary>
        /// Returned by getType and passed to both the base constructor and Register, so all three
        /// always agree on the same number.
        /// </summary>
        public static readonly int PROTOCOL_TYPE = 131208;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public List<ChatInfos> chats;// TYPE_BEAN
        public int index;
        public int chat_id;
        public ReturnGetChat()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            chats = new List<ChatInfos>();
            index = 0;
            chat_id = 0;
        }
        public ReturnGetChat(int _result_, List<ChatInfos> _chats_, int _index_, int _chat_id_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            // Copies the caller's list into a new List, so adding or removing entries in the
            // source later does not change this message. The ChatInfos objects themselves are
            // shared, not copied.
            chats = new List<ChatInfos>(_chats_);
            index = _index_;
            chat_id = _chat_id_;
        }
        /// <summary>
        /// A static constructor runs once, before the type is first used. Registration under
        /// PROTOCOL_TYPE therefore happens only after some code touches this class.
        /// </summary>
        static ReturnGetChat()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetChat psm_ReturnGetChat = new ReturnGetChat();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetChat);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            MainStart.Loading(false,0);

            // The loading indicator is already cleared at this point for both outcomes. Only
            // result 50000 reaches the chat components. Any other value is looked up with
            // ServerCodeDB.GetCodeInfo and shown by MainStart.ShowError.
            if (this.result == 50000)
            {
                // A chat_id of 0 hands the message to the component under kuangti/mailsv/mailgrid.
                // Any other value, such as 7, sends it to the liaotianctgetchar component under
                // kuangti/chemailsv/mailgrid.
                if (this.chat_id == 0)
                {
                    GameStart.liaotianPanel.transform.Find("kuangti/mailsv/mailgrid").GetComponent<liaotiangetchatevent>().setchatinfo(this);
                }
                else
                {
                    GameStart.liaotianPanel.transform.Find("kuangti/chemailsv/mailgrid").GetComponent<liaotianctgetchar>().setcheduichatinfo(this);
                }
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }

        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetChat(result, chats, index, chat_id);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // The count goes first so that unmarshal knows how many ChatInfos to read before index
            // and chat_id.
            _os_.marshal(chats.Count);
            foreach (ChatInfos ele in chats) {
                _os_.marshal(ele);
            }
            _os_.marshal(index);
            _os_.marshal(chat_id);
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            // Reads the count, then decodes that many ChatInfos and appends them to chats. A count
            // of 0 or below reads nothing. A freshly constructed instance starts with an empty
            // list, so it ends up holding exactly the decoded entries.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                ChatInfos ele = new ChatInfos();
                ele.unmarshal(_os_);
                chats.Add(ele);
            }
            index = _os_.unmarshal_int();
            chat_id = _os_.unmarshal_int();
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetChat)))
            {
                // Reached only when the runtime type is exactly ReturnGetChat, so a subclass
                // instance never compares equal. Beans.Same below compares the two chat lists.
                ReturnGetChat _o_ = (ReturnGetChat)_o1_;
                if (result != _o_.result)
                    return false;
                if (!Beans.Same(chats, _o_.chats))
                    return false;
                if (index != _o_.index)
                    return false;
                if (chat_id != _o_.chat_id)
                    return false;
                return true;
            }
            // ==============STANDARD_EQUALS===============
            return false;
        }

        public override int GetHashCode()
        {
            // ----------_Code___方法----------
            int _h_ = 0;
            // Sums the fields, wrapping on overflow in C#'s default unchecked context. For
            // example, result 50000, index 2, chat_id 3 and a list hash h give 50005 + h.
            _h_ += result;
            _h_ += Beans.Hash(chats);
            _h_ += index;
            _h_ += chat_id;
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            // Appending a List calls its ToString, which yields the type name rather than the
            // entries.
            sb.Append(chats).Append(",");
            sb.Append(index).Append(",");
            sb.Append(chat_id).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
