/*
 * Lists the connection types HTTP, HTTPS and TCP, and the HTTP send methods POST and GET.
 */
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace com.lib.net
{
public enum NetType
{
    HTTP,
    HTTPS,
    TCP,
}


//发送方式
    public enum HTTPType
{
    POST,
    GET,
}
}
