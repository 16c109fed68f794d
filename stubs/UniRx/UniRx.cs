// Stand-in for UniRx: the slider observable and AddTo that SoundConfig calls. Subscribe is handed on
// to System.Reactive, which does the work.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        // Sends the slider's current value when subscribed, then each later change.
        public static IObservable<float> OnValueChangedAsObservable(this Slider slider) =>
            Observable.Create<float>(observer =>
            {
                observer.OnNext(slider.value);
                UnityAction<float> handler = observer.OnNext;
                slider.onValueChanged.AddListener(handler);
                return Disposable.Create(() => slider.onValueChanged.RemoveListener(handler));
            });
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) =>
            System.ObservableExtensions.Subscribe(source, onNext);
    }

    public static class DisposableExtensions
    {
        // Disposes the subscription when the component's object is destroyed.
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            ObservableDestroyTrigger trigger = component.GetComponent<ObservableDestroyTrigger>() ?? component.gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.disposables.Add(disposable);
            return disposable;
        }
    }

    public class ObservableDestroyTrigger : MonoBehaviour
    {
        internal readonly List<IDisposable> disposables = new List<IDisposable>();

        void OnDestroy()
        {
            foreach (IDisposable d in disposables) d.Dispose();
        }
    }
}
