/*
 * Names event sources: email and friend tools, plus rank, shop and sign managers.
 */
using UnityEngine;

namespace com.lib.program
{
    public enum EventId
{
    EmailTools,
    FriendTools,
    RankManager,
    ShopManager,
    SignManager,
}
}
