/*
 * Downloads a storefront markup document from the flyer's source URL, parses it through the
 * storefront library's parser service, builds a zoomable scroll view from it and hosts that inside
 * an outer wrapper view. Area clicks and item atom clicks both pass through one shared listener
 * object, and both end by executing SelectedCommand with the item id as a long. Before building, a
 * single Picasso-backed loader is registered with the library's image loader service; it keeps a
 * map from library image targets to Picasso targets so each pending request's target stays
 * reachable until it loads, fails or is cancelled. Setup runs as async void from the constructor,
 * so the view fills in after construction returns, or stays empty if any step yields null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.CoordinatorLayout.Widget;
using Com.Flipp.Sfml.Helpers;
using Com.Flipp.Sfml.Views;
using DrariNo.Controls.View;

namespace DrariNo.Platforms.Android.Controls.CustomFlyerView
{
    public class CustomFlyerView : CoordinatorLayout
    {
        /// <summary>
        /// Shared with the builder and later given the built scroll view, so analytics only starts
        /// once a view exists.
        /// </summary>
        private readonly StorefrontAnalyticsManager _analyticsManager = new StorefrontAnalyticsManager();
        /// <summary>
        /// Passed to the builder as its item atom view holder storage; nothing else in this class
        /// reads it.
        /// </summary>
        private readonly List<StorefrontItemAtomViewHolder> _heroItems = new List<StorefrontItemAtomViewHolder>();
        /// <summary>
        /// One instance serves as both the area and the item atom listener; handlers are attached
        /// in Initialize and detached in Dispose.
        /// </summary>
        private readonly CustomFlyerViewItemClickListener _itemClickListener = new CustomFlyerViewItemClickListener();
        /// <summary>
        /// Receives the clicked item's id as a long; while it is null, clicks are ignored.
        /// </summary>
        public System.Windows.Input.ICommand SelectedCommand { get; set; }

        public CustomFlyerView(Context context, FlyerView flyer) : base(context)
        {
            // Initialize is async void, so the constructor returns before the download finishes.
            Initialize(flyer, context);
        }

        private async void Initialize(FlyerView flyer, Context context)
        {
            // subscribe to offer area click events
            _itemClickListener.OnItemAreaClicked += OnItemAreaClicked;
            // Handlers are attached before the builder receives the listener, so clicks are
            // forwarded from the start.
            _itemClickListener.OnItemAtomClicked += OnItemAtomClicked;
            ((Com.Flipp.Sfml.Helpers.ImageLoader)Com.Flipp.Injectablehelper.HelperManager.GetService(Java.Lang.Class.FromType(typeof(Com.Flipp.Sfml.Helpers.ImageLoader)))).SetImageLoader(PicassoLoader.GetPicassoLoader());
            // Added to this layout only after a scroll view is built, so a failure leaves this
            // layout with no children.
            var outerView = new global::Android.View.WayfinderView(context);

            // A null result from a missing source or a failed download leaves the view empty.
            var sf = await GetStoreFront(flyer);
            if (sf == null)
                return;

            // Any null step in the chain yields null, and `as` also yields null when Build returns
            // another view type; both cases stop at the check below.
            var scrollView = new Com.Flipp.Sfml.Helpers.StorefrontViewBuilder(Context, sf)
                    ?.SetAnalyticsManager(_analyticsManager)
                    ?.SetAreaClickListener(_itemClickListener)
                    ?.SetItemAtomClickListener(_itemClickListener)
                    ?.SetItemAtomViewHolderStorage(_heroItems)
                    ?.Build() as Com.Flipp.Sfml.Views.ZoomScrollView;

            if (scrollView == null)
                return;
            // Analytics is told about the view first and then marked visible.
            _analyticsManager.SetStorefrontView(scrollView);
            _analyticsManager.SetStorefrontVisibility(true);
            outerView.AddView(scrollView);
            AddView(outerView);
        }

        /// <summary>
        /// Returns null when the source is null or empty, when the download or parse throws, or
        /// when the parser service is not an SFMLHelper.
        /// </summary>
        private async Task<Com.Flipp.Sfml.StoreFront> GetStoreFront(FlyerView flyer)
        {
            Com.Flipp.Sfml.StoreFront storeFront = null;
            if (!string.IsNullOrEmpty(flyer.SFMLSource))
            {
                try
                {
                    // The download runs on the thread pool and is awaited until parsing ends.
                    await Task.Run(async () =>
                    {
                        var client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler());

                        System.IO.Stream resultStream = await client.GetStreamAsync(flyer.SFMLSource);
                        // Parsing happens inside the thread-pool lambda, so the captured local is
                        // assigned before the outer await completes and is read at the return.
                        storeFront = (Com.Flipp.Injectablehelper.HelperManager.GetService(Java.Lang.Class.FromType(typeof(Com.Flipp.Sfml.Helpers.SFMLHelper))) as Com.Flipp.Sfml.Helpers.SFMLHelper)?.ParseStorefront(resultStream);
                    });
                }
                catch (Exception)
                {
                }
            }
            return storeFront;
        }

        private void OnItemAtomClicked(object sender, Com.Flipp.Sfml.Views.StorefrontItemAtomV2ViewHolder e)
        {
            // The listener raises this only when ItemAttributes and ItemId are non-null; an id
            // that cannot convert to long throws here.
            SelectedCommand?.Execute(Convert.ToInt64(e.ItemAttributes?.ItemId));
        }
        private void OnItemAreaClicked(object sender, Com.Flipp.Sfml.SFArea e)
        {
            SelectedCommand?.Execute(Convert.ToInt64(e.ItemAttributes?.ItemId));
        }

        // dispose/unsubscribe from events
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching drops this view's handlers from the listener, which the built library
                // views still reference.
                _itemClickListener.OnItemAreaClicked -= OnItemAreaClicked;
                _itemClickListener.OnItemAtomClicked -= OnItemAtomClicked;
            }
            base.Dispose(disposing);
        }
    }

    // define a multicast delegate and bubble up event
    public class CustomFlyerViewItemClickListener : Java.Lang.Object, Com.Flipp.Sfml.Views.StorefrontImageView.IOnAreaClickListener, Com.Flipp.Sfml.Views.StorefrontItemAtomViewHolder.IItemAtomClickListener
    {
        public event EventHandler<Com.Flipp.Sfml.Views.StorefrontItemAtomV2ViewHolder> OnItemAtomClicked;
        public event EventHandler<Com.Flipp.Sfml.SFArea> OnItemAreaClicked;
        public void OnItemAtomClick(Com.Flipp.Sfml.Views.StorefrontItemAtomV2ViewHolder holder)
        {
            // The first test short-circuits on a null holder, so the ItemId read only runs when
            // ItemAttributes exists.
            if (holder?.ItemAttributes == null || holder?.ItemAttributes.ItemId == null)
                return;
            OnItemAtomClicked?.Invoke(this, holder);
        }

        /// <summary>
        /// Long presses on areas are ignored.
        /// </summary>
        public void OnAreaLongPressed(global::Android.Views.View view, Com.Flipp.Sfml.SFArea area)
        {
        }

        /// <summary>
        /// Only the V2 holder overload raises OnItemAtomClicked; clicks arriving here do nothing.
        /// </summary>
        public void OnItemAtomClick(Com.Flipp.Sfml.Views.StorefrontItemAtomViewHolder p0)
        {
        }

        /// <summary>
        /// Reports every long click as handled without acting on it.
        /// </summary>
        public bool OnItemAtomLongClick(Com.Flipp.Sfml.Views.StorefrontItemAtomViewHolder p0)
        {
            return true;
        }

        public void OnAreaClicked(global::Android.Views.View view, Com.Flipp.Sfml.SFArea area)
        {
            // The null-conditional first test already covers a null area, so ItemId is read only
            // when both area and ItemAttributes exist.
            if (area?.ItemAttributes == null || area == null || area.ItemAttributes.ItemId == null)
                return;
            // raise the event
            OnItemAreaClicked?.Invoke(this, area);
        }
    }

    public class PicassoLoader : Java.Lang.Object, Com.Flipp.Sfml.Helpers.ImageLoader.ILoader
    {
        /// <summary>
        /// Entries are removed on load, on failure or on cancel, so the map holds only requests
        /// still in flight.
        /// </summary>
        private readonly Dictionary<Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget, Square.Picasso.ITarget> _targetMap =
            new Dictionary<Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget, Square.Picasso.ITarget>();

        /// <summary>
        /// Created eagerly when the type initializes, so the synchronized getter only returns it.
        /// </summary>
        private static readonly PicassoLoader _picassoLoader = new PicassoLoader();

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Com.Flipp.Sfml.Helpers.ImageLoader.ILoader GetPicassoLoader()
        {
            return _picassoLoader;
        }

        public void LoadInto(string url, Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget target)
        {
            if (string.IsNullOrEmpty(url) || target == null)
                return;
            // A new wrapper is made per call; if the target already has one, the newer wrapper
            // replaces it in the map.
            Square.Picasso.ITarget imageTarget = new ImageTarget(_targetMap, target);
            if (!_targetMap.TryAdd(target, imageTarget))
            {
                _targetMap[target] = imageTarget;
            }

            Square.Picasso.Picasso.Get().Load(url).Into(imageTarget);
        }

        public void CancelTarget(Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget target)
        {
            // A target with no entry is ignored.
            if (_targetMap.TryGetValue(target, out Square.Picasso.ITarget? value))
            {
                // Cancelling removes the entry, since a cancelled request gets no callback.
                Square.Picasso.Picasso.Get().CancelRequest(value);
                _targetMap.Remove(target);
            }
        }

        /// <summary>
        /// Forwards each Picasso outcome to the library target and then removes its own entry from
        /// the shared map.
        /// </summary>
        public class ImageTarget : Java.Lang.Object, Square.Picasso.ITarget
        {
            public ImageTarget(Dictionary<Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget, Square.Picasso.ITarget> targetMap, Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget target)
            {
                _targetMap = targetMap;
                _target = target;
            }

            public void OnBitmapFailed(global::Android.Graphics.Drawables.Drawable errorDrawable)
            {
                _target.OnBitmapFailed();
                _targetMap.Remove(_target);
            }

            public void OnBitmapLoaded(global::Android.Graphics.Bitmap bitmap, Square.Picasso.Picasso.LoadedFrom loadedFrom)
            {
                _target.OnBitmapLoaded(bitmap);
                _targetMap.Remove(_target);
            }

            /// <summary>
            /// Placeholders are not shown.
            /// </summary>
            public void OnPrepareLoad(global::Android.Graphics.Drawables.Drawable placeHolderDrawable)
            {
            }
            /// <summary>
            /// This overload also notifies the target and removes the entry.
            /// </summary>
            public void OnBitmapFailed(Java.Lang.Exception errorDrawable, global::Android.Graphics.Drawables.Drawable p1)
            {
                _target.OnBitmapFailed();
                _targetMap.Remove(_target);
            }

            /// <summary>
            /// The same dictionary instance the loader owns, passed in through the constructor.
            /// </summary>
            Dictionary<Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget, Square.Picasso.ITarget> _targetMap;

            Com.Flipp.Sfml.Helpers.ImageLoader.IImageTarget _target;
        }

    }
}
