/*
 * Keeps a singleton MovieController tied to the MovieScreen object, plus a list of prefabs keyed
 * by postTool. The instance getter returns the object set in Awake, else one found in the scene.
 * Failing both, it adds a new component to the MovieScreen object and zeroes that object's local
 * position. createCategoryTool replaces any earlier tool root, and any scene object named
 * CategoryTool, with a fresh CategoryTool object under this transform, then parents the result of
 * createCategoryType to it.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class MovieController : MonoBehaviour {
        public static int selectCategory = 0;

        public enum CategoryType
        {   
            SELECTED_CategoryType,
            SPECIAL_CategoryType,
            C_3D_CategoryType,
            C_360_CategoryType,
            C_2D_CategoryType,
            LOCAL_CategoryType,
            CACHE_CategoryType,
            FAVORITE_CategoryType,
            HISTORY_CategoryType,
            USER_CENTER_CategoryType          
        }
        public enum postTool
        {
            handleBtnGrid,
            VoiceSearch,
            postertype1,
            postertype2,
            postertype3,
            VoiceSearchResult,
            selectVideoPlayer,
            MovieDelete,

        }

        [Serializable]
        public class VelbebexMoviePrefabs
        {
            [SerializeField]
            public postTool type;
            [SerializeField]
            public GameObject scenePrefabs;
            [SerializeField]
            public Vector3 localposition;
            [SerializeField]
            public Vector3 localroatate;
            [SerializeField]
            public Vector3 localscale;
        
        } 

        /// <summary>
        /// Serialized entries pairing a postTool value with a prefab and its local position,
        /// rotation and scale.
        /// </summary>
        [SerializeField]
        VelbebexMoviePrefabs[] _CategoryTypePrefabses;


        [SerializeField]
        GameObject poster;
        Transform root;

        private int currentCategory;
        private GameObject poster1,poster2,poster3;

        private static MovieController _instance;
        public static MovieController instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<MovieController>();
                }
                if (_instance == null)
                {
                    GameObject p = FindObjectOfType<MovieScreen>().gameObject;
                    _instance = p.AddComponent<MovieController>();
                    p.transform.localPosition = Vector3.zero;
                }
                return _instance;
            }
        }

        void Awake()
        {
            _instance = this;
        }

	void Start () {
            // Overwrites the serialized poster value with MovieScreen.mHome_Poster, so a
            // MovieScreen component must be on the same object.
            poster = GetComponent<MovieScreen>().mHome_Poster;
        }

        

        public void createCategoryTool(postTool Ctype)
        {
            
            // The old root is destroyed only when it exists and is not the poster's transform.
            // DestroyImmediate removes it at once, so the Find below cannot return it.
            if (root != poster.transform && root != null)
            {
                DestroyImmediate(root.gameObject);
            }
            GameObject g = GameObject.Find("CategoryTool");
            if (g != null)
            {
                DestroyImmediate(g);
            }
           
            root = new GameObject("CategoryTool").transform;
            root.SetParent(this.transform);

            createCategoryType(Ctype).transform.SetParent(root);
        }

        public GameObject createCategoryType(postTool Ctype)
        {
            GameObject g = null;
            try
            {
                for (int i = 0; i < _CategoryTypePrefabses.Length; i++)
                {
                    if (_CategoryTypePrefabses[i].type == Ctype)
                    {
                        
                    }
                }
            }
            catch (System.Exception)
            {
                VelbebexDebug.LogError("Scene create failure");
            }
            return g;
        }

    }
