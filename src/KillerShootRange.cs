/*
 * Gives the Floor and Wall children their own textures, decoded from the tex_shoot_range asset,
 * when the scene starts. Each texture is built lazily from the asset's bytes and then cached.
 * Floor and wall get separate Texture2D instances, so holes painted into one do not appear on the
 * other.
 */
using UnityEngine;

public class KillerShootRange : MonoBehaviour {

    //对象引用
	private Transform _floorTrans;
	private Transform _wallTrans;

	//数据定义
	private const int FLOOR_TEXTURE_WIDTH		= 512;
	/// <summary>
	/// These sizes set only the initial dimensions; LoadImage resizes the texture to the decoded
	/// image.
	/// </summary>
	private const int FLOOR_TEXTURE_HEIGHT	    = 512;
	private const int WALL_TEXTURE_WIDTH		= 512;
	private const int WALL_TEXTURE_HEIGHT	    = 512;
	private const string FLOOR_SOURCE_TEXTASSET_PATH = "tex_shoot_range";
	private const string WALL_SOURCE_TEXTASSET_PATH  = "tex_shoot_range";


	//来自外部的数据
	private Texture2D _floorSourceTexture;	//原地图贴图（地面贴图）
	private Texture2D _wallSourceTexture;	//原地图贴图（背墙贴图）


	//引用对象访问器
	private Transform FloorTrans
	{
		get
		{
			if( _floorTrans == null )
				_floorTrans = transform.FindChild("Floor");
			return _floorTrans;
		}
	}

	private Transform WallTrans
	{
		get
		{
			if( _wallTrans == null )
				_wallTrans = transform.FindChild("Wall");
			return _wallTrans;
		}
	}
		
	//外部数据访问器
	private Texture2D FloorSourceTexture
	{
		get
		{	
            if( _floorSourceTexture == null )
            {
                Texture2D tex = new Texture2D(FLOOR_TEXTURE_WIDTH, FLOOR_TEXTURE_HEIGHT);    //先加载贴在地板上的贴图
                TextAsset textAsset = Game.Instance.AssetManager.LoadTextAsset(FLOOR_SOURCE_TEXTASSET_PATH);   //这一句的含义是根据地板的路径提取贴图
                // LoadImage returns false when the bytes cannot be decoded. A texture filled this
                // way stays readable, which lets SetPixel paint holes into it.
                bool a = tex.LoadImage(textAsset.bytes);
                DebugUtils.Assert(a, "Load Texture Null");
                _floorSourceTexture = tex;
            }

			return _floorSourceTexture;
        }
	}

	private Texture2D WallSourceTexture
	{
		get
		{	
            if (_wallSourceTexture == null)
            {
                Texture2D tex = new Texture2D(WALL_TEXTURE_WIDTH, WALL_TEXTURE_HEIGHT);    //先加载贴在墙壁上的贴图
                TextAsset textAsset = Game.Instance.AssetManager.LoadTextAsset(WALL_SOURCE_TEXTASSET_PATH);   //这一句的含义是根据墙壁的路径提取贴图
                bool a = tex.LoadImage(textAsset.bytes);
                DebugUtils.Assert(a, "Load Texture Null");
                _wallSourceTexture = tex;
            }
			
			return _wallSourceTexture;
        }
	}

    //该方法的作用是将图片渲染到地板和墙面上
	void ResetTexture()
	{
		//渲染网格表面
		FloorTrans.renderer.material.mainTexture = FloorSourceTexture;
		//渲染背后的背景图
		WallTrans.renderer.material.mainTexture = WallSourceTexture;
    }

    void Start()
	{
        // Replaces whatever textures the floor and wall materials held before this component
        // started.
        ResetTexture();
	}
}
