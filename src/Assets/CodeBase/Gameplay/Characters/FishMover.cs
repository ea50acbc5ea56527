/*
 * Drives a fish's travel with DOTween sequences, legacy Animation clips and coroutines, switching
 * the FishAnimator between move and idle along the way. Init must run first, because every route
 * uses the animator. The cargo and child-aquarium routes wait for their tween or clip to finish,
 * then reparent the fish and hand off to FinalMove. FinalMove brings the fish to its new parent's
 * origin and rotates it back to zero. _moveSeq and _rotateSeq are shared by all routes and killed
 * before reuse, so a new move replaces a running one instead of fighting it.
 */
using System;
using System.Collections;
using Assets.CodeBase.Infrastructure.Services;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.CodeBase.Gameplay.Characters
{
    public class FishMover : MonoBehaviour
    {
        [SerializeField] AnimationCurve _moveCurve;
        [SerializeField] AnimationCurve _moveShortCurve;
        [SerializeField] AnimationCurve _rotateCurve;

        [Space]
        [SerializeField] Animation _moveAnimation;

        [SerializeField] AnimationClip _moveToChildAquaClip;
        [SerializeField] AnimationClip _moveToCargoClip;
        [SerializeField] AnimationClip _moveToKitchenClip;

        private FishAnimator _fishAnimator;
        private FishView _fishView;

        private Sequence _moveSeq;
        private Sequence _pathMoveSeq;
        private Sequence _rotateSeq;
        private Sequence _moveRotateSeq;
        
        public void Init(FishAnimator fishAnimator, FishView fishView)
        {
            _fishAnimator = fishAnimator;
            _fishView = fishView;
        }

        /// <summary>
        /// Faces the fish along from→to, reversed when the parent's x scale is not positive, then
        /// tweens its local position to zero, onto the parent's origin. The rotation starts after
        /// duration * rotateDelayFactor + addDelay. For example, with duration 2, factor 0.45 and
        /// no delay it runs from 0.9 s to 2.5 s; idle plays at its start and onComplete fires at
        /// its end.
        /// </summary>
        public void FinalMove(Vector3 from, Vector3 to, float duration, float addDelay = 0, float rotateDelayFactor = 0.45f,
            bool isShot = false, float rotateDuration = 1.6f, Action onComplete = null)
        {
            _fishAnimator.ForceMove();
            if (transform.parent.localScale.x > 0)
                transform.right = to - from;
            else
                transform.right = from - to;

            var curve = isShot ? _moveShortCurve : _moveCurve;
            _moveSeq?.Kill();
            _moveSeq = DOTween.Sequence().SetLink(gameObject);
            _moveSeq.Append(transform.DOLocalMove(Vector3.zero, duration)
                .SetEase(curve).SetDelay(addDelay));
            // A second 2 s tween to the same zero target holds the fish in place and lengthens
            // _moveSeq.
            _moveSeq.Append(transform.DOLocalMove(Vector3.zero, 2f).SetEase(Ease.InOutQuad));

            _rotateSeq?.Kill();
            _rotateSeq = DOTween.Sequence().SetLink(gameObject);
            _rotateSeq.Append(transform.DORotate(Vector3.zero, rotateDuration)
                .SetEase(_rotateCurve).SetDelay(duration * rotateDelayFactor + addDelay)
                .OnStart(() => _fishAnimator.PlayIdle())
                .OnComplete(() => onComplete?.Invoke()));
        }

        /// <summary>
        /// Idle starts halfway through the travel: with duration 1 and addDelay 0.2 the coroutine
        /// switches to idle at 0.7 s.
        /// </summary>
        public void MoveIntoWindow(Vector3 from, Vector3 to, float duration, float addDelay = 0)
        {
            _fishAnimator.ForceMove();
            StartCoroutine(StartIdle());
            
            IEnumerator StartIdle()
            {
                yield return new WaitForSeconds(addDelay + duration * 0.5f);
                _fishAnimator.PlayIdle();
            }
            
            _moveSeq?.Kill();
            _moveSeq = DOTween.Sequence().SetLink(gameObject);
            _moveSeq.Append(transform.DOLocalMove(Vector3.zero, duration)
                .SetEase(_moveCurve).SetDelay(addDelay));
            _moveSeq.Append(transform.DOLocalMove(Vector3.zero, 2f).SetEase(Ease.InOutQuad));
        }

        /// <summary>
        /// Plays the child-aquarium clip at a random scale between 0.8 and 1.2. Once the legacy
        /// Animation stops, it reparents to root, restores unit scale and finishes with a
        /// short-curve FinalMove.
        /// </summary>
        public void MoveToChildAqua(Vector3 from, Transform root, float duration, Action onComplete = null)
        {
            transform.localScale = Vector3.one * Random.Range(0.8f, 1.2f);
            Play(_moveToChildAquaClip);
            _fishAnimator.PlayMove();

            StartCoroutine(FollowRoot());

            IEnumerator FollowRoot()
            {
                yield return new WaitWhile(() => _moveAnimation.isPlaying);
                transform.SetParent(root);
                transform.localScale = Vector3.one;
                FinalMove(from, root.position, duration, rotateDelayFactor: 0.35f, isShot: true, rotateDuration: 1.5f);
            }
        }

        /// <summary>
        /// Reparents to universalRoot, turns toward startTo over 0.15 s and flies there in world
        /// space with an accelerating InQuad ease. It then resets scale and plays the cargo clip.
        /// </summary>
        public void MoveToCargo(Vector3 startTo, Vector3 finishFrom, Transform universalRoot, Transform root, float duration, Action onComplete = null)
        {
            transform.SetParent(universalRoot);
            _fishAnimator.PlayMove();
            
            // The direction points away from startTo unless the fish's own x scale is positive.
            // FromToRotation maps transform.right onto that direction, and SetRelative adds the
            // turn to the current rotation.
            var dir = transform.position - startTo;
            if (transform.localScale.x > 0)
                dir = startTo - transform.position;
            var rot = Quaternion.FromToRotation(transform.right, dir);
            // Killing _rotateSeq stops a pending FinalMove rotation from overriding this turn.
            _rotateSeq?.Kill();
            transform.DORotateQuaternion(rot, 0.15f).SetEase(Ease.InOutSine).SetRelative().SetLink(gameObject);
            
            _moveSeq?.Kill();
            _moveSeq = DOTween.Sequence().SetLink(gameObject);
            _moveSeq.Append(transform.DOMove(startTo, duration).SetEase(Ease.InQuad));
            _moveSeq.AppendCallback(() =>
            {
                transform.localScale = Vector3.one;
                Play(_moveToCargoClip);
            });

            StartCoroutine(FollowRoot());
            StartCoroutine(FollowCargo());

            // Waits for the world tween and then the cargo clip, in that order, before handing off
            // to FinalMove from finishFrom.
            IEnumerator FollowRoot()
            {
                yield return _moveSeq.WaitForCompletion();
                yield return new WaitWhile(() => _moveAnimation.isPlaying);
                transform.SetParent(root);
                transform.localScale = Vector3.one;
                FinalMove(finishFrom, root.position, duration, rotateDelayFactor: 0.3f, isShot: true, rotateDuration: 1.2f);
            }

            // Fires the sell effect once, as soon as the fish's world x reaches zero or more,
            // passing the SellCost set through FishView.SetSkin.
            IEnumerator FollowCargo()
            {
                yield return new WaitWhile(() => transform.position.x < 0);
                AllServices.Container.Single<IEconomyService>().FishSellEffect(_fishView.SellCost);
            }
        }

        /// <summary>
        /// Uses the same turn and flight as MoveToCargo but ends on the kitchen clip, with no
        /// reparenting and no FinalMove.
        /// </summary>
        public void MoveToKitchen(Vector3 startTo, Transform universalRoot, float duration, Action onComplete = null)
        {
            transform.SetParent(universalRoot);
            _fishAnimator.PlayMove();
            
            var dir = transform.position - startTo;
            if (transform.localScale.x > 0)
                dir = startTo - transform.position;
            var rot = Quaternion.FromToRotation(transform.right, dir);
            _rotateSeq?.Kill();
            transform.DORotateQuaternion(rot, 0.15f).SetEase(Ease.InOutSine).SetRelative().SetLink(gameObject);
            
            _moveSeq?.Kill();
            _moveSeq = DOTween.Sequence().SetLink(gameObject);
            _moveSeq.Append(transform.DOMove(startTo, duration).SetEase(Ease.InQuad));
            _moveSeq.AppendCallback(() =>
            {
                transform.localScale = Vector3.one;
                Play(_moveToKitchenClip);
            });

            StartCoroutine(FollowCargo());

            // Triggers the kitchen sell effect once, when world x first becomes non-negative.
            IEnumerator FollowCargo()
            {
                yield return new WaitWhile(() => transform.position.x < 0);
                AllServices.Container.Single<IEconomyService>().FishKitchenSellEffect();
            }
        }

        /// <summary>
        /// The coroutines' isPlaying checks wait on the clip that is swapped in and played here.
        /// </summary>
        private void Play(AnimationClip clip)
        {
            _moveAnimation.clip = clip;
            _moveAnimation.Play();
        }
    }
}
