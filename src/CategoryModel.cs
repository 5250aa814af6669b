/*
 * MonoBehaviour that holds one category's id, name, parent id, sort mode and list of child
 * categories, with no behaviour.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CategoryModel : MonoBehaviour {

    //当前分类的分类ID
    private string cid;

    //当前分类中文名称
    private string _name;

    //父类ID
    private string pid;

    //排序方式，0按照id顺序，1按照资源中创建时间倒序，2按照资源中推荐属性+专辑更新时间倒序
    private string arrangement;

    //子列表存储
    private List<CategoryModel> subList;
}
