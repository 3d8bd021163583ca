/*
 * Email callback contract: each method receives an EmailRespose, covering add, delete all, delete
 * one, GetFuJian and read.
 */
using UnityEngine;

#region email
#endregion
namespace com.lib.program
{
public interface EmailInterFace
{
    void AddEmailCallBack(EmailRespose ep);
    void DelAllEmailCallBack(EmailRespose ep);
    void DelOneEmailCallBack(EmailRespose ep);
    void GetFuJianCallBack(EmailRespose ep);
    void ReadEmailCallBack(EmailRespose ep);
}

}
