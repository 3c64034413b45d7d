/*
 * Shows a short notice with text and an icon that slides into view, stays for two seconds and
 * slides away again. ShowInfo cancels any pending hide, then starts Show and a new WaitAndHide
 * coroutine. When Hide's tween sequence finishes, it deactivates the object.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace Zaltanix.IdleMarket.UI.Widgets
{
    public class QuestInfoWidget : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public TextMeshProUGUI label;
        public Image icon;
        public RectTransform rectTransform;

        private Coroutine _waitAndHideCoroutine;
        private Sequence _hideSequence;

        private const float DURATION = 0.2f;
        private const float POSITION_Y = -220;
        private const float OFFSET_Y = 108;

        public void ShowInfo(string text, Sprite sprite)
        {
            label.text = text;
            icon.sprite = sprite;

            // A new notice cancels the pending or running hide of the previous one, so each text
            // gets its full two seconds and is not deactivated by the old hide's end.
            if (_waitAndHideCoroutine != null)
            {
                StopCoroutine(_waitAndHideCoroutine);
                _waitAndHideCoroutine = null;
            }
            _hideSequence?.Kill();

            Show();

            // A coroutine cannot be started on an object that is inactive in the hierarchy, so in
            // that case the notice is hidden straight away.
            if (gameObject.activeInHierarchy)
            {
                _waitAndHideCoroutine = StartCoroutine(WaitAndHide());
            }
            else
            {
                Hide();
            }
        }

        IEnumerator WaitAndHide()
        {
            yield return new WaitForSeconds(2f);
            Hide();
        }

        private void Show()
        {
            gameObject.SetActive(true);

            // Appended steps run in order: snap to y 0 while transparent, wait 0.05 s, slide to
            // -220 over 0.2 s, then fade in over 0.2 s.
            Sequence showSequence = DOTween.Sequence();
            showSequence.SetId("UI");
            showSequence.Append(rectTransform.DOAnchorPosY(0, 0));
            showSequence.Append(canvasGroup.DOFade(0, 0));
            showSequence.AppendInterval(0.05f);
            showSequence.Append(rectTransform.DOAnchorPosY(POSITION_Y, DURATION));
            showSequence.Append(canvasGroup.DOFade(1, DURATION));
            showSequence.SetEase(Ease.OutBack);
        }

        public void Hide()
        {
            Sequence hideSequence = DOTween.Sequence();
            _hideSequence = hideSequence;
            hideSequence.SetId("UI");
            hideSequence.Append(rectTransform.DOAnchorPosY(POSITION_Y, 0));
            hideSequence.Append(canvasGroup.DOFade(1, 0));
            hideSequence.AppendInterval(0.05f);
            // Slides from -220 to -112, which is POSITION_Y plus OFFSET_Y, before fading out; on
            // completion the object is deactivated.
            hideSequence.Append(rectTransform.DOAnchorPosY(POSITION_Y + OFFSET_Y, DURATION));
            hideSequence.Append(canvasGroup.DOFade(0, DURATION));
            hideSequence.SetEase(Ease.OutBack);
            hideSequence.OnComplete(HideInmediatly);
        }

        public void HideInmediatly()
        {
            gameObject.SetActive(false);
        }
    }
}
