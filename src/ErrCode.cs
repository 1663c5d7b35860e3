/*
 * Maps numeric result codes to message text; the shared instance fills its table once, and Err
 * looks codes up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrCode : Singleton<ErrCode>
{
    public const int ERR_success = 50000;
    public const int ERR_newbie = 50039;
    public const int ERR_duplicatename = 50040;

    public const int ERR_receipt_error = 12015;
    public const int ERR_dup_receipt = 12016;
    public const int ERR_receipt_again = 12017;

    Dictionary<int, string> map = new Dictionary<int,string>();

    public ErrCode()
    {
        map.Add(ERR_success, "success");
        map.Add(ERR_newbie, string.Empty);
        map.Add(ERR_duplicatename, string.Empty);
    }

    public string Err(int _id)
    {
        // Codes not added in the constructor, such as the receipt codes, throw
        // KeyNotFoundException.
        return map[_id];
    }
}
