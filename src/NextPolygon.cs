/*
 * Lets an Animator state hand control back to PlayArea: once the state has played through, the
 * next polygon wave starts.
 */
using UnityEngine;

public class NextPolygon : StateMachineBehaviour {
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // Normalized time reaches 1 at the end of the first full play of the state.
        if(stateInfo.normalizedTime >= 1f) {
            PlayArea.Instance.StartNextPolygon();
        }
    }
}
