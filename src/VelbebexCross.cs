/*
 * Keeps a gaze crosshair centered in view at the depth of whatever the main camera looks at. Start
 * and OnEnable cache the screen size and the crosshair's screen-space square. Each FixedUpdate
 * raycasts from the camera through the screen center and swaps to the marked texture when the hit
 * object's tag is in SelectTags. It then places the crosshair just in front of the hit and scales
 * it so its on-screen size stays constant.
 */
using System.Linq;
using UnityEngine;

[ExecuteInEditMode ()]
public class VelbebexCross : MonoBehaviour
{
    public Texture2D unmarkedTexture;
    public Texture2D markedTexture;
    public string[] SelectTags;
    [Range(0, 99)]
    public int size = 20;
    protected float distance = 0.5f;

    private float width;
    private float height;

    private int crosshair_width;
    private Vector3 crosshair_center;
    private Vector3[] crosshair_rect;
    private Camera cam;

    void Start() {
        init();
    }

    void OnEnable() {
        init();
    }
	
    void init() {
        width = Screen.width;
        height = Screen.height;
        // The divisor 100 - size runs from 100 down to 1 over the allowed range; e.g. a
        // 1920-pixel-wide screen with size 20 gives 1920 / 80 = 24 pixels.
        crosshair_width = (int)width / (100 - size);
        crosshair_center = new Vector3(width/2, height/2);
        // Corners in screen space; FixedUpdate uses indices 1 and 2 as a diagonal and index 4 as
        // the center.
        crosshair_rect = new Vector3[] { crosshair_center + new Vector3(-crosshair_width/2f, crosshair_width/2f ),
                                             crosshair_center + new Vector3(crosshair_width/2f, crosshair_width /2f),
                                             crosshair_center + new Vector3(-crosshair_width/2f ,-crosshair_width/2f ),
                                             crosshair_center + new Vector3(crosshair_width/2f,-crosshair_width/2f ),
                                             crosshair_center
                                            };
    }

    void FixedUpdate() {
        RaycastHit rayhit;
        var ray = Camera.main.ScreenPointToRay(new Vector3(width / 2, height / 2));
        ray.origin = Camera.main.transform.position;
        if (Physics.Raycast(ray, out rayhit)) {
            var dis = Vector3.Distance(rayhit.point, Camera.main.transform.position);
            distance = dis;
            // When SelectTags is null, a hit leaves the current texture unchanged.
            if (SelectTags != null) {
                bool SelectCollision = false;
                if (SelectTags.Any(l => rayhit.collider.gameObject.tag == l)) { Mark(); SelectCollision = true; }
                if (SelectCollision == false) { UnMark(); }
            }
        } else {
            UnMark();
        }
        Vector3 rightPos = Camera.main.ScreenToWorldPoint(crosshair_rect[1] + new Vector3(0, 0, distance));
        Vector3 leftPos = Camera.main.ScreenToWorldPoint(crosshair_rect[2] + new Vector3(0, 0, distance));
        // The world length of the crosshair diagonal at the hit depth grows with distance, which
        // keeps the apparent size fixed.
        float scale = Vector3.Distance(rightPos, leftPos);

        // Pulls the crosshair toward the camera by half its size plus 0.01 so it sits in front of
        // the hit surface; e.g. distance 2 and scale 0.1 give 1.94.
        float z = distance - scale / 2 - 0.01f;
        transform.position = Camera.main.ScreenToWorldPoint(crosshair_rect[4] + new Vector3(0, 0, z));
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);

        // Outside the player scene, hits on children of objects named brightness or wholeScreen
        // pin the crosshair to a fixed world height.
        if (rayhit.collider != null && rayhit.collider.transform.parent != null && rayhit.collider.transform.parent.name == "brightness" && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player) {
            transform.position = new Vector3(transform.position.x, 0.32f, transform.position.z);
        } else if (rayhit.collider != null && rayhit.collider.transform.parent != null && rayhit.collider.transform.parent.name == "wholeScreen" && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player) {
            transform.position = new Vector3(transform.position.x, -0.03f, transform.position.z);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        }

        transform.localScale = new Vector3(scale / 1.5f, scale / 1.5f, scale / 1.5f);
    }
	
	
    public void Mark() {
        // A texture left unassigned tests false, so the material is then left unchanged.
        if (markedTexture) { GetComponent<Renderer>().material.mainTexture = markedTexture; }
    }
	
    public void UnMark() {
        if (unmarkedTexture) { GetComponent<Renderer>().material.mainTexture = unmarkedTexture; }
    }

    public void Hide() {
        GetComponent<Renderer>().enabled = false;
    }

    public void Show() {
        GetComponent<Renderer>().enabled = true;
    }
}
