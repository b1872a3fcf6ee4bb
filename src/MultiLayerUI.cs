/*
 * Toggle handlers that switch EasyTouch's auto-select and picked-object updating on or off, and
 * add or remove layers 8, 9 and 10 in its 3D pickable layer mask by reading the mask, changing one
 * bit and writing it back.
 */
using UnityEngine;

[AddComponentMenu("EasyTouch/Example/Multi Layer UI")]
public class MultiLayerUI : MonoBehaviour {
    public void SetAutoSelect(bool value) {
        HedgehogTeam.EasyTouch.EasyTouch.SetEnableAutoSelect(value);
    }
    public void SetAutoUpdate(bool value) {
        HedgehogTeam.EasyTouch.EasyTouch.SetAutoUpdatePickedObject(value);
    }
    public void Layer1(bool value) {
        LayerMask pickablelayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();
        
        if (value) {
            pickablelayer = pickablelayer | (1 << 8);
        }
        else {
            // The double negation equals mask & ~bit, so only this layer's bit is cleared: a mask
            // of 768 (layers 8 and 9) becomes 512.
            pickablelayer = ~pickablelayer;
            pickablelayer = ~(pickablelayer | (1 << 8));
        }
        // apply the new pickable layer
        HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer(pickablelayer);
    }
    public void Layer2(bool value) {
        LayerMask pickablelayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();

        if (value) {
            pickablelayer = pickablelayer | (1 << 9);
            
        }
        else {
            // Same clearing as in Layer1, here for bit 9 (value 512).
            pickablelayer = ~pickablelayer;
            pickablelayer = ~(pickablelayer | (1 << 9));
        }
        // apply the new pickable layer
        HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer(pickablelayer);
    }
    public void Layer3(bool value) {

        LayerMask pickablelayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();

        if (value) {
            pickablelayer = pickablelayer | (1 << 10);
        }
        else {
            // Clears bit 10 (value 1024) and leaves the other layers unchanged.
            pickablelayer = ~pickablelayer;
            pickablelayer = ~(pickablelayer | (1 << 10));
        }
        // apply the new pickable layer
        HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer(pickablelayer);
    }
}
