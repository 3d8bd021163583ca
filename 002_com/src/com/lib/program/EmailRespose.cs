/*
 * Holds mail records and the event payload that pairs one record with an EmailManager.EmailType
 * and an extra parameter. Both classes only store values.
 */
using UnityEngine;
using System;

namespace com.lib.program
{
    public class EmailRespose : IEventParam
    {
        public EmailData data { get; set; }
        public EmailManager.EmailType type { get; set; }
        public object param  { get; set; }

        /// <summary>
        /// Leaves every member at its default so it can be filled through the setters.
        /// </summary>
        public EmailRespose()
        {

        }
        public EmailRespose(EmailData _data, EmailManager.EmailType _type, object _param)
        {
            data = _data;
            type = _type;
            this.param = _param;
        }
    }
    /// <summary>
    /// One mail. The full constructor leaves it unread and unclaimed unless told otherwise, and
    /// param and param1 default to null.
    /// </summary>
    public class EmailData
    {
        public EmailData()
        {
        }
        /// <summary>
        /// Only the id, sender, title, time, content and enclosure are required; everything after
        /// them is optional.
        /// </summary>
        public EmailData(object _emailId, string _sender, string _emailtitle, DateTime _emailtimer, string _content, object _enclosure,
            bool _isRead = false, bool _isGet = false, object _param = null, object _param1 = null)
        {
            emailId = _emailId;
            sender = _sender;
            emailtitle = _emailtitle;
            emailtimer = _emailtimer;
            content = _content;
            enclosure = _enclosure;
            isRead = _isRead;
            isGet = _isGet;
            param = _param;
            param1 = _param1;
        }
        public object emailId { get; set; }
        public string sender { get; set; }
        public string emailtitle{ get; set; }
        public DateTime emailtimer { get; set; }
        public string content { get; set; }
        public bool isRead { get; set; }
        public object enclosure { get; set; }
        public bool isGet { get; set; }
        public object param { get; set; }
        public object param1 { get; set; }
    }
}
