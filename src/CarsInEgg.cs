/*
 * Holds four static probability strings that are assigned elsewhere and read through one getter
 * each. Each is empty until assigned.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CarsInEgg : BaseDB
{
	//洛杉矶车辆出现概率
	public static string baolie = string.Empty;
	//芝加哥车辆出现概率
	public static string xunying = string.Empty;
	//纽约车辆出现概率
	public static string fengmang = string.Empty;
	//巴黎
	public static string lieyan = string.Empty;

	public static string GetBaolie()
	{
		return baolie;
	}

	public static string GetXunying()
	{
		return xunying;
	}

	public static string GetFengmang()
	{
		return fengmang;
	}

	public static string GetLieyan()
	{
		return lieyan;
	}

}
