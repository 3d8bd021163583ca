/*
 * Friend callback contract: add and delete handlers each receive a FriendRespose.
 */
using UnityEngine;

#region email

namespace com.lib.program
{
public interface FriendInterFace
{
    void AddFriendCallBack(FriendRespose fr);
    void DelFriendCallBack(FriendRespose fr);
}
}
#endregion
