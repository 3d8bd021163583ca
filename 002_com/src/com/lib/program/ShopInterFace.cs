/*
 * Shop callback contract with one method, Refeh, which takes a ShopRespose.
 */
using UnityEngine;

#region email
        #endregion
namespace com.lib.program
{
public interface ShopInterFace
{
    void Refeh(ShopRespose sp);
}

}
