/*
 * Keeps up to ten prefab instances loaded from Resources under "CameraGet/". An instance is reused
 * by name, or created when missing, with the oldest evicted when the pool is full.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelPooling : MonoSingleton<ModelPooling>
{
    private List<GameObject> _Objpooling;
    private int maxLength = 10;
    private string _path = "CameraGet/";

    //要获取物体必须的参数	--物体的名字，物体的父对象
    public GameObject GetObject(string name, Transform tran)
    {
        //看池子是否存在物体,不存在就创建
        if (_Objpooling == null)
        {
            //initCapacity--集合的初始容量
            _Objpooling = new List<GameObject>(maxLength);
        }
        //在池子里寻找对应名字的物体,若找到,返回出去
        GameObject ret = _Objpooling.Find(p => p.name == name);
        // Example: with ten objects pooled and a new name requested, the first one added is
        // destroyed and removed, then the new instance is appended, so the count stays at ten.
        if (ret == null)
        {
            //如果池子的长度大于最大长度(10),销毁第一个物体,再移除第一个物体
            if (_Objpooling.Count >= maxLength)
            {
                Object.Destroy(_Objpooling[0]);
                _Objpooling.RemoveAt(0);
            }
            //如果没有时去创建并存储进池子里,返回出去
            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(_path + name));
            go.name = name;
            go.transform.SetParent(tran);
            go.transform.localPosition = Vector3.zero;
            _Objpooling.Add(go);
            return go;
        }
        //把找到的物体设为父对象下的子对象(这样方便管理)
        ret.transform.SetParent(tran);
        ret.transform.localPosition = Vector3.zero;
        ret.SetActive(true);
        return ret;
    }

}
