/*
 * Gives view models fire-and-forget helpers that report UI events to the IAnalyticService
 * registered in the Ioc container. Each Send helper builds a string dictionary on the caller's
 * thread, often from a base builder, and passes it with a FirebaseEvents value to the private
 * central SendAnalytics. On a thread-pool task, that sender adds the event's description from
 * _firebaseEventDict and the cached crc, member and store identifiers, then calls TrackEvent.
 * InitGlobalValues fills those cached fields lazily during sends, so a dictionary built before the
 * first send sees them empty. Each send mutates its dictionary on the task, so sends must not
 * share one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels
{
    /// <summary>
    /// Analytics helpers for view models. Every Send* method returns before the event is actually
    /// tracked, because the work runs on a thread-pool task.
    /// </summary>
    internal static class FirebaseExtensions
    {
        #region Global Firebase Values

        /// <summary>
        /// Cache of shared identifiers. InitGlobalValues fills crc and member from the settings
        /// service, and store and advertising from the shared service. The fields are written on
        /// thread-pool send tasks and read both there and on callers' threads by the dictionary
        /// builders. There is no lock, so a reader may see values from before or after a reload.
        /// </summary>
        static string _crcNumber;
        static string _jalvirioMemberId;
        static string _customerStoreId;
        /// <summary>
        /// InitGlobalValues' blank test never looks at this field.
        /// GetOnlyAdvertisingAnalyticsDictionary copies it on the caller's thread, before the send
        /// task runs InitGlobalValues. For example, if the first event after start is
        /// SendRewardsSeeAllCouponsAnalytics, its dictionary is built while this is still null, so
        /// it carries advertising_ID as an empty string. The same send then loads the id, and later
        /// events get it.
        /// </summary>
        static string _advertisingId;

        /// <summary>
        /// Backing field for AnalyticService. It stays null until a resolve returns a service.
        /// </summary>
        static IAnalyticService _analyticService;

        /// <summary>
        /// Resolved from Ioc on the first access and cached after that. If the resolve yields null,
        /// it is retried on the next access.
        /// </summary>
        static IAnalyticService AnalyticService
        {
            get
            {
                // Several send tasks may run this getter at once. Each one that sees null resolves
                // again, and the last write is kept. Every caller uses ?. on the result, so while
                // nothing is registered, each event is dropped and the resolve is repeated on the
                // next send.
                if (_analyticService == null)
                {
                    _analyticService = Ioc.Default.GetService<IAnalyticService>();
                }

                return _analyticService;
            }
        }
        #endregion

        #region Analytics Sender

        /// <summary>
        /// async void means callers cannot await this call or catch its failures. An exception
        /// inside the task is rethrown on the captured context.
        /// </summary>
        internal static async void SendAnalytics(this ViewModelBase viewModel, FirebaseEvents firebaseEvent, IDictionary<string, string> parameters = null)
        {
            // The central sender is itself async void and starts its own Task.Run. The task
            // awaited here ends as soon as that inner call has scheduled its work, not when
            // TrackEvent has run. Any failure inside the inner send is not seen by this await.
            await Task.Run(() =>
            {
                SendAnalytics(firebaseEvent, parameters);
            });
        }

        /// <summary>
        /// Sends the name and parameters as given. No shared identifiers or descriptions are added
        /// here.
        /// </summary>
        internal static async void SendAnalytics(this ViewModelBase viewModel, string eventName, IDictionary<string, string> parameters)
        {
            // Nothing on this path calls InitGlobalValues, so this overload never triggers the
            // identifier load. The parameters object reaches TrackEvent as the caller built it,
            // and a null stays null.
            await Task.Run(() =>
            {
                AnalyticService?.TrackEvent(eventName, parameters);
            });
        }

        /// <summary>
        /// Only the listed event ids are tracked; any other id does nothing. The event id itself is
        /// used as a parameter key with eventDesc as its value.
        /// </summary>
        internal static async void SendAnalytics(this ViewModelBase viewModel, string eventId, string eventDesc, string rank, string tileDesc = null)
        {
            await Task.Run(() =>
            {
                // Runs before the identifiers are copied into the dictionary below. Once all three
                // identifiers are non-blank, it does nothing.
                InitGlobalValues();

                // A C# string switch matches case-sensitively on exact text. So an id such as
                // "dotw_open", or a null id, falls through without a match and no event is sent.
                switch (eventId)
                {
                    case "HomePage_Slider_engaged":
                    case "HomePage_PromoTile_engaged":
                    case "HomePage_greeting1_engaged":
                    case "HomePage_greeting2_engaged":
                    case "DOTW_AddtoList_engaged":
                    case "DOTW_open":
                        {
                            // Built here rather than through the central sender, so DOTW_open and
                            // DOTW_AddtoList_engaged are sent without their _firebaseEventDict
                            // descriptions on this path. Example: eventId "DOTW_open", eventDesc
                            // "box" and rank "2" give DOTW_open="box", crc_ID, member_ID,
                            // store_ID, TodayDate_ID and Rank="2". eventDesc and rank are not
                            // coalesced, so null is stored as a null value. TodayDate_ID is local
                            // time formatted with the current culture, so its text format varies
                            // by device.
                            var parameters = new Dictionary<string, string>
                            {
                                {
                                    eventId, eventDesc
                                },
                                {
                                    "crc_ID", _crcNumber ?? string.Empty
                                },
                                {
                                    "member_ID", _jalvirioMemberId ?? string.Empty
                                },
                                {
                                    "store_ID", _customerStoreId ?? string.Empty
                                },
                                {
                                    "TodayDate_ID", DateTime.Now.ToString()
                                },
                                {
                                    "Rank", rank
                                }
                            };

                            // The tile description is attached only for the promo-tile event.
                            if (eventId == FirebaseEvents.HomePage_PromoTile_engaged.ToString())
                            {
                                // A null tileDesc still adds the key, with an empty value. The
                                // other five cases never get this key.
                                parameters.Add("TileDescription", tileDesc ?? string.Empty);
                            }

                            // Goes straight to the service, so TrackEvent receives exactly the
                            // keys assembled above and nothing more.
                            AnalyticService?.TrackEvent(eventId, parameters);

                            break;
                        }
                }
            });
        }

        internal static void SendListShareShoppingListAnalytics(this ViewModelBase viewModel)
        {
            // ShoppingList_Share_engaged has no description. Because the dictionary passed is
            // non-null, the central sender still appends crc_ID, member_ID and store_ID, so four
            // keys are tracked in all.
            SendAnalytics(FirebaseEvents.ShoppingList_Share_engaged, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendListProductQuantityUpdateAnalytics(this ViewModelBase viewModel, Product product)
        {
            if (product == null)
                return;

            // The null check above means the base dictionary is never null here. The fallback is
            // only defensive.
            var dictionary = GetBaseProductDictionary(product) ?? new Dictionary<string, string>();
            // Adds product_Quantity on top of the base product keys.
            dictionary.Add("product_Quantity", product?.Quantity.ToString() ?? string.Empty);

            // Sends the same event as SendListItemQuantityChangeAnalytics but without
            // oldproduct_Quantity. The two calls can be told apart in the data only by that
            // missing key.
            SendAnalytics(FirebaseEvents.ShoppingList_QuantityChange_engaged, dictionary);
        }

        internal static void SendListProductAddNoteAnalytics(this ViewModelBase viewModel, Product product)
        {
            if (product == null)
                return;

            var dictionary = GetBaseProductDictionary(product) ?? new Dictionary<string, string>();
            dictionary.Add("product_Note", product.Notes ?? string.Empty);

            // Tracked keys are the four base product keys plus product_Note, then the shared
            // identifiers. There is no advertising_ID, because GetBaseProductDictionary does not
            // start from the advertising builder.
            SendAnalytics(FirebaseEvents.ShoppingList_AddNote_engaged, dictionary);
        }

        internal static void SendListAddProductUpdateListAnalytics(this ViewModelBase viewModel, ShoppingList shoppingList)
        {
            // Uses the same event and the same type value as SendListUpdateListAnalytics, but
            // reads the name and id from the list object. A null list still sends, with both
            // values empty.
            var eventParameters = new Dictionary<string, string>
            {
                { "type", "ProductAdd" },
                { "listname", shoppingList?.Name ?? string.Empty },
                { "list_ID", shoppingList?.Id.ToString() ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_update, eventParameters);
        }

        internal static void SendListAddListAnalytics(this ViewModelBase viewModel, ShoppingList shoppingList)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { "listname", shoppingList?.Name ?? string.Empty },
                { "list_ID", shoppingList?.Id.ToString() ?? string.Empty }
            };

            // ShoppingList_AddList has no description, so the tracked data is listname, list_ID
            // and the three shared identifiers.
            SendAnalytics(FirebaseEvents.ShoppingList_AddList, eventParameters);
        }

        internal static void SendListProductUpdateAnalytics(this ViewModelBase viewModel, Product product)
        {
            // Only the product name is carried. A null product still sends the event, with
            // product_Name empty.
            var eventParameters = new Dictionary<string, string>
            {
                { "product_Name", product?.EnrichedDescription ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.SL_ProductUpdate, eventParameters);
        }

        internal static void SendListDeleteListAnalytics(this ViewModelBase viewModel, string shoppingListId)
        {
            // The id is not coalesced here, so a null shoppingListId is stored as a null value
            // under list_ID.
            var eventParameters = new Dictionary<string, string>
            {
                { "list_ID", shoppingListId }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_DeleteList, eventParameters);
        }

        internal static void SendListRenameListAnalytics(this ViewModelBase viewModel, string shoppingListId, string shoppingListName, string existingShoppingListName)
        {
            // The type "NameEdit" separates this from the two "ProductAdd" senders that use the
            // same ShoppingList_update event. The previous name travels under oldlistname.
            var eventParameters = new Dictionary<string, string>
            {
                { "type", "NameEdit" },
                { "listname",  shoppingListName ?? string.Empty },
                { "list_ID", shoppingListId ?? string.Empty },
                { "oldlistname", existingShoppingListName ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_update, eventParameters);
        }

        internal static void SendListUpdateListAnalytics(this ViewModelBase viewModel, string shoppingListId, string shoppingListName)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { "type", "ProductAdd" },
                { "listname",  shoppingListName ?? string.Empty },
                { "list_ID", shoppingListId ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_update, eventParameters);
        }

        internal static void SendListSearchAnalytics(this ViewModelBase viewModel, string searchTerm)
        {
            // searchTerm goes in as given, so a null term becomes a null value and an empty term
            // is sent as empty text.
            var eventParameters = new Dictionary<string, string>
            {
                { "searchterm", searchTerm }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_ItemSearch, eventParameters);
        }

        internal static void SendListCategoryChangeAnalytics(this ViewModelBase viewModel, Product product, string oldValue)
        {
            // Names the product by TagLine1, where most list helpers use EnrichedDescription.
            // product_AdHoc is the bool text "True" or "False", or empty when product is null.
            var eventParameters = new Dictionary<string, string>
            {
                { "product_Name", product?.TagLine1 ?? string.Empty },
                { "product_Category", product?.CatDesc ?? string.Empty },
                { "oldproduct_Category", oldValue ?? string.Empty },
                { "product_AdHoc", product?.IsAdhoc.ToString() ?? string.Empty },
            };

            SendAnalytics(FirebaseEvents.ShoppingList_Generic_ChangeCategory_engaged, eventParameters);
        }

        internal static void SendListItemQuantityChangeAnalytics(this ViewModelBase viewModel, Product product, string oldValue)
        {
            // Example: a product now at quantity 3 with oldValue "2" gives product_Quantity "3"
            // and oldproduct_Quantity "2". oldValue is caller text and is not compared with the
            // product.
            var eventParameters = new Dictionary<string, string>
            {
                { "product_WDCode", product?.ProductWDCode.ToString() ?? string.Empty },
                { "product_UPC", product?.PrimaryUPC ?? string.Empty },
                { "product_Name", product?.EnrichedDescription ?? string.Empty },
                { "product_Quantity", product?.Quantity.ToString() ?? string.Empty },
                { "oldproduct_Quantity", oldValue ?? string.Empty },
                { "product_AdHoc", product?.IsAdhoc.ToString() ?? string.Empty },
            };

            SendAnalytics(FirebaseEvents.ShoppingList_QuantityChange_engaged, eventParameters);
        }

        internal static void SendListProductRemovedAnalytics(this ViewModelBase viewModel, Product product)
        {
            // Uses the same key names as GetBaseProductDictionary but builds them inline with ?..
            // So a null product still sends the event with empty values instead of returning
            // early.
            var eventParameters = new Dictionary<string, string>
            {
                { "product_WDCode", product?.ProductWDCode.ToString() ?? string.Empty },
                { "product_UPC", product?.PrimaryUPC ?? string.Empty },
                { "product_Name", product?.EnrichedDescription ?? string.Empty },
                { "product_AdHoc", product?.IsAdhoc.ToString() ?? string.Empty },
            };

            SendAnalytics(FirebaseEvents.SL_ProductRemoved, eventParameters);
        }

        internal static void SendListAddItemAnalytics(this ViewModelBase viewModel, Product product)
        {
            // Example: an ad hoc item with quantity 1 sends product_Name, product_Quantity "1" and
            // product_AdHoc "True" with no code keys. A catalog item also gets product_WDCode and
            // product_UPC from the block below.
            var eventParameters = new Dictionary<string, string>
            {
                { "product_Name", product?.EnrichedDescription ?? string.Empty },
                { "product_Quantity",(product?.Quantity.ToString() ?? string.Empty) },
                { "product_AdHoc", product?.IsAdhoc.ToString() ?? string.Empty },
            };

            // Ad hoc items have no catalog code, so WDCode and UPC are only sent for catalog
            // products.
            if (product != null && !product.IsAdhoc)
            {
                eventParameters.Add("product_WDCode", product.ProductWDCode.ToString());
                eventParameters.Add("product_UPC", product.PrimaryUPC ?? string.Empty);
            }

            SendAnalytics(FirebaseEvents.ShoppingList_AddItem_engaged, eventParameters);
        }

        internal static void SendListAddItemMenuAnalytics(this ViewModelBase viewModel)
        {
            // ShoppingList_Menu_Additems_engaged has a description. The central sender therefore
            // turns this null into a dictionary holding that description under the event name plus
            // the three identifiers.
            SendAnalytics(FirebaseEvents.ShoppingList_Menu_Additems_engaged, null);
        }

        internal static void SendListClippedSavingsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.ShoppingList_MyClippedSavings, null);
        }

        internal static void SendListItemSearchBarAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.ProductSearch_ShoppingList_SearchBar, null);
        }

        internal static void SendListScanUpcAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.ProductSearch_ShoppingList_Scanner_engaged, null);
        }

        internal static void SendListWalletAnalytics(this ViewModelBase viewModel)
        {
            // Wallet_ShoppingList_Open is in _firebaseEventDict, so this null still yields the
            // description and the shared identifiers.
            SendAnalytics(FirebaseEvents.Wallet_ShoppingList_Open, null);
        }

        internal static void SendListScreenAnalytics(this ViewModelBase viewModel, int listCount)
        {
            // A count of zero is still sent, as "0".
            var eventParameters = new Dictionary<string, string>
            {
                { "quantityOfLists", listCount.ToString() }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_ScreenView, eventParameters);
        }

        internal static void SendListGenericFabAnalytics(this ViewModelBase viewModel, Product product)
        {
            // The keys here are ProductWDCode and ProductId, without the product_ prefix that most
            // list helpers use.
            var eventParameters = new Dictionary<string, string>
            {
                { "ProductWDCode", product?.ProductWDCode.ToString() ?? string.Empty },
                { "ProductId", product?.ProductId ?? string.Empty },
            };

            SendAnalytics(FirebaseEvents.ShoppingList_Generic_Add_engaged, eventParameters);
        }

        internal static void SendListMultiItemAddAnalytics(this ViewModelBase viewModel)
        {
            // The add-button tap and the multi-add event below send different events with the same
            // advertising-only payload.
            SendAnalytics(FirebaseEvents.ShoppingList_MutliAdd_AddButton_engaged, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendListMultiItemAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.ShoppingList_AddMultiple, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendListFavoriteHideImagesAnalytics(this ViewModelBase viewModel, string hideImages)
        {
            // The caller supplies the flag as text, and it is passed through unchanged except that
            // null becomes empty.
            var eventParameters = new Dictionary<string, string>
            {
                { "Favoritehideimages", hideImages ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_Favorites_HideImages_engaged, eventParameters);
        }

        internal static void SendListHideImagesAnalytics(this ViewModelBase viewModel, string hideImages)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { "hideimages", hideImages ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_Images_Hide, eventParameters);
        }

        internal static void SendListHideCheckedItemsAnalytics(this ViewModelBase viewModel, string hideChecked)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { "hidecheckeditems", hideChecked ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.ShoppingList_CheckedItems_Hide, eventParameters);
        }

        internal static void SendListFavoriteAddToListAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            // Example: productUpc "012" gives advertising_ID and upc="012". The central sender
            // then adds crc_ID, member_ID and store_ID, because this event has no description.
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_Favorites_AddToList_engaged, eventParameters);
        }

        internal static void SendListCouponDetailsFullAnalytics(this ViewModelBase viewModel, string couponID)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            // coupon_ID is the only key specific to this event. The clip sender below uses the
            // same key under a different event.
            eventParameters.Add("coupon_ID", couponID ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_CouponAvailable_DetailsFull, eventParameters);
        }

        internal static void SendListCouponDetailSectionAnalytics(this ViewModelBase viewModel)
        {
            // Carries only advertising_ID and the shared identifiers. The visibility event has no
            // coupon id.
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            SendAnalytics(FirebaseEvents.ShoppingList_CouponAvailable_DetailsVisibility, eventParameters);
        }

        internal static void SendListCouponClipAnalytics(this ViewModelBase viewModel, string couponID)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("coupon_ID", couponID ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_CouponAvailable_Clip_engaged, eventParameters);
        }

        internal static void SendListShowCouponsAnalytics(this ViewModelBase viewModel, string couponID)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            SendAnalytics(FirebaseEvents.ShoppingList_ShowCoupons, eventParameters);
        }

        internal static void SendListDeleteProductAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_Delete_engaged, eventParameters);
        }

        internal static void SendListProductDetailSearchAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.ProductSearch_ShoppingList_ProductDetails_engaged, eventParameters);
        }

        internal static void SendListGenericSearchAnalytics(this ViewModelBase viewModel, Product product)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { "ProductWDCode", product?.ProductWDCode.ToString() ?? string.Empty },
                { "ProductId", product?.ProductId ?? string.Empty },
            };

            // Same parameter shape as SendListGenericFabAnalytics. Only the event differs.
            SendAnalytics(FirebaseEvents.ShoppingList_ProductSearch_Generic, eventParameters);
        }

        internal static void SendListAddFavoriteAnalytics(this ViewModelBase viewModel, Product product)
        {
            if (product == null)
                return;

            // Ad hoc favorites go to a different event and are named by TagLine1 instead of
            // EnrichedDescription.
            if (product.IsAdhoc)
            {
                // The ad hoc branch carries advertising_ID and no product codes. The catalog
                // branch below carries codes and a name but no advertising_ID.
                var eventParameters = new Dictionary<string, string>
                {
                    { "favorited_Name", product.TagLine1 ?? string.Empty },
                    { "advertising_ID", _advertisingId ?? string.Empty }
                };

                SendAnalytics(FirebaseEvents.ShoppingList_Generic_Favorite_engaged, eventParameters);
            }
            else
            {
                var eventParameters = new Dictionary<string, string>
                {
                    { "favorited_WDCode", product.ProductWDCode.ToString() },
                    { "favorited_UPC", product.PrimaryUPC ?? string.Empty },
                    { "favorited_Name", product.EnrichedDescription ?? string.Empty }
                };

                SendAnalytics(FirebaseEvents.ShoppingList_AddFavorite_engaged, eventParameters);
            }
        }

        internal static void SendListUncheckAllAnalytics(this ViewModelBase viewModel)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            SendAnalytics(FirebaseEvents.ShoppingList_UncheckAll_engaged, eventParameters);
        }

        internal static void SendListProductDetailAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_ProductDetail_View, eventParameters);
        }

        internal static void SendListProductDetailDeleteAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.ShoppingList_ProductDetail_DeleteItem, eventParameters);
        }

        internal static void SendListSearchItemSelectionAnalytics(this ViewModelBase viewModel, Product product, bool isCategory)
        {
            if (product == null)
                return;

            if (isCategory)
            {
                var eventParameters = new Dictionary<string, string>
                {
                    { "isCategory", "true" },
                    { "item_Selected", product?.EnrichedDescription ?? string.Empty }
                };

                // Both branches send the same event. The category branch is marked by the
                // isCategory key, which the other branch never sets.
                SendAnalytics(FirebaseEvents.ShoppingList_ShoppingList_ProductDetails_engaged, eventParameters);
            }
            else
            {
                var eventParameters = new Dictionary<string, string>
                {
                    { "product_WDCode", product?.ProductWDCode.ToString() ?? string.Empty },
                    { "product_UPC", product?.PrimaryUPC ?? string.Empty },
                    { "product_Name", product?.EnrichedDescription ?? string.Empty }
                };

                SendAnalytics(FirebaseEvents.ShoppingList_ShoppingList_ProductDetails_engaged, eventParameters);
            }
        }

        internal static void SendListDeleteCheckedAnalytics(this ViewModelBase viewModel)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            SendAnalytics(FirebaseEvents.ShoppingList_DeleteChecked_engaged, eventParameters);
        }

        internal static void SendReceiptDetailsAnalytics(this ViewModelBase viewModel, string itemsSold)
        {
            // itemsSold is stored unchanged, so a null becomes a null Item_Count value.
            SendAnalytics(FirebaseEvents.Receipts_details_engaged, GetReceiptAnalyticsDictionary(itemsSold));
        }

        internal static void SendReceiptDetailAddItemAnalytics(this ViewModelBase viewModel, int itemCount)
        {
            // Example: itemCount 5 gives Item_Count "5" next to advertising_ID.
            SendAnalytics(FirebaseEvents.Receipts_detail_AddItems_engaged, GetReceiptAnalyticsDictionary(itemCount.ToString()));
        }

        internal static void SendReceiptDetailAddToListAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Receipts_details_AddtoList_engaged, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendReceiptModalNoAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Receipts_modal_no, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendReceiptModalPreferencesAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Receipts_modal_preferences, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendFlyBuyCarInfoColorAnalytics(this ViewModelBase viewModel, string orderId)
        {
            // FlyBuy events have no descriptions. So when orderId is blank, TrackEvent gets null
            // parameters.
            SendAnalytics(FirebaseEvents.FlyBuy_CarInfo_Color_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyCarInfoDoneAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_CarInfo_Done_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyCarOtherInfoAnalytics(this ViewModelBase viewModel, string orderId, string otherCarName)
        {
            // Unlike the plain FlyBuy senders, this falls back to an empty dictionary. A blank
            // orderId therefore still sends UserEnteredText, and because the dictionary is
            // non-null, the three shared identifiers too.
            var dictionary = GetBaseFlyBuyDictionary(orderId) ?? new Dictionary<string, string>();
            dictionary.Add("UserEnteredText", otherCarName ?? string.Empty);

            SendAnalytics(FirebaseEvents.FlyBuy_CarInfo_OtherDescription_engaged, dictionary);
        }

        internal static void SendFlyBuyParkedAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_OnMyWay_Parked_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyNavigationAnalytics(this ViewModelBase viewModel, string orderId, string siteName)
        {
            var dictionary = GetBaseFlyBuyDictionary(orderId) ?? new Dictionary<string, string>();
            // Same fallback as the car-other-info sender, so a blank orderId still sends
            // StoreAddress and the identifiers.
            dictionary.Add("StoreAddress", siteName ?? string.Empty);

            SendAnalytics(FirebaseEvents.FlyBuy_OnMyWay_Directions_engaged, dictionary);
        }

        internal static void SendFlyBuyAutoParkedAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_OnMyWay_autoparked_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyOrderDetailsAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_OnMyWay_OrderDetails_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyEditCarAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_Parked_EditCar_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyOrderCompleteAnalytics(this ViewModelBase viewModel, string orderId)
        {
            // PickupComplete_engaged here and PickedUp below are separate events with the same
            // advertising_ID and OrderID payload.
            SendAnalytics(FirebaseEvents.FlyBuy_Parked_PickupComplete_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyOrderCompletePickedUpAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_PickupComplete_PickedUp, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyStartAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_start_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyOnMyWayAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_Home_OnMyWay_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendFlyBuyCarInfoAnalytics(this ViewModelBase viewModel, string orderId)
        {
            SendAnalytics(FirebaseEvents.FlyBuy_Home_CarInfo_engaged, GetBaseFlyBuyDictionary(orderId));
        }

        internal static void SendRewardsAlertAnalytics(this ViewModelBase viewModel)
        {
            // HomePage_Alert_engaged is in _firebaseEventDict, so the null becomes the description
            // plus identifiers.
            SendAnalytics(FirebaseEvents.HomePage_Alert_engaged, null);
        }

        internal static void SendRewardsViewRewardsAnalytics(this ViewModelBase viewModel)
        {
            // Sends the same event as SendNavRewardsAnalytics. This version always carries
            // advertising_ID and the identifiers. The nav version passes null, and because
            // NavBar_ViewRewards has no description, its event is tracked with null parameters.
            SendAnalytics(FirebaseEvents.NavBar_ViewRewards, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRewardsCouponsClippedAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_Home__engaged, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRewardsSeeAllBuyAgainAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.BIA_SeeAll, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRewardsBuyAgainAddToListAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.BIA_AddtoList_engaged, eventParameters);
        }

        internal static void SendRewardsSeeAllPickedForYouAnalytics(this ViewModelBase viewModel, string productUpc = null)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();

            // Only null skips the key. An empty UPC still adds upc with empty text.
            if (productUpc != null)
                eventParameters.Add("upc", productUpc);

            SendAnalytics(FirebaseEvents.PFY_SeeAll, eventParameters);
        }

        internal static void SendRewardsPickedForYouAddToListAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.PFY_AddtoList_engaged, eventParameters);
        }

        internal static void SendRewardsSeeAllCouponsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_Home_SeeAll, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRewardsSeeAllNewToStoreAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NewtoStore_SeeAll, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRewardsCotwAnalytics(this ViewModelBase viewModel, string couponName)
        {
            // Sends the coupon name, not an id, and no advertising_ID.
            var eventParameters = new Dictionary<string, string>
            {
                { "cotw_clipped", couponName ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.COTW_Clip_engaged, eventParameters);
        }

        internal static void SendRewardsDotwAnalytics(this ViewModelBase viewModel)
        {
            // Sends DOTW_open through the central sender with its description. The four-argument
            // SendAnalytics also handles DOTW_open but builds its own keys, so the two paths give
            // different parameters under the same event name.
            SendAnalytics(FirebaseEvents.DOTW_open, null);
        }

        internal static void SendRewardsDotwProductAddAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.DOTW_AddtoList_engaged, null);
        }

        internal static void SendRewardsNewToStoreProductAddAnalytics(this ViewModelBase viewModel, string productUpc)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            eventParameters.Add("upc", productUpc ?? string.Empty);

            SendAnalytics(FirebaseEvents.NewtoStore_AddItems_engaged, eventParameters);
        }

        internal static void SendRewardsRecipesAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Recipes_Home_Carousel, null);
        }

        internal static void SendRewardsRecipesAllAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.rewards_RecipesAll, null);
        }

        internal static void SendRewardsSliderAnalytics(this ViewModelBase viewModel, string actionDescription, int slider)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            // The key contains a space, as do several list starter keys. Example: slider 3 selects
            // HomePage_slider3_engaged. Slider 0 or 6 builds this dictionary and then sends
            // nothing.
            eventParameters.Add("slider action", actionDescription ?? string.Empty);

            // An unknown slider number drops the event silently.
            if (SliderDictionary.TryGetValue(slider, out var eventEnum))
                SendAnalytics(eventEnum, eventParameters);
        }

        internal static void SendRewardsWalletAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Wallet_RewardsPage_Open, null);
        }

        internal static void SendRewardsTabActivateMultiplierAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PercentBack_RewardsPage_Activate_engaged, null);
        }

        internal static void SendRewardsTabCouponCategoryAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_RewardsPage_Category, null);
        }

        internal static void SendRewardsTabCouponClippedAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_RewardsPage_Clip_engaged, null);
        }

        internal static void SendRewardsTabDeactivateMultiplierAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PercentBack_RewardsPage_Deactivate_engaged, null);
        }

        internal static void SendRewardsTabFeaturedOfferAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_FeaturedOffer_Clip_engaged, null);
        }

        internal static void SendRewardsTabFilterAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_RewardsPage_Filter, null);
        }

        internal static void SendRewardsTabLoadCouponsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_RewardsPage_AutoLoad, null);
        }

        internal static void SendRewardsTabMultiplierTutorialAnalytics(this ViewModelBase viewModel)
        {
            // Help_Open has no entry in _firebaseEventDict, so this null reaches TrackEvent as
            // null parameters, with no identifiers. SendHelpOpenAnalytics sends the same event
            // with a help name.
            SendAnalytics(FirebaseEvents.Help_Open, null);
        }

        internal static void SendRewardsTabMyClippedAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.RewardsPage_MyClipped, null);
        }

        internal static void SendRewardsTabScannerAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.ProductSearch_RewardsPage_Scanner_engaged, null);
        }

        internal static void SendRewardsTabSwitchMultiplierAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PercentBack_RewardsPage_Switch_engaged, null);
        }

        internal static void SendListStarterUncheckAnalytics(this ViewModelBase viewModel, string listStarterID, string shoppingListName = null)
        {
            // The named argument skips productUpc. So only List Starter ID and, when non-null,
            // shopping list name are added.
            var eventParameters = GetBaseLSDictionary(listStarterID, shoppingListName: shoppingListName);
            SendAnalytics(FirebaseEvents.ListStarter_uncheck, eventParameters);
        }

        internal static void SendListStarterCarouselAnalytics(this ViewModelBase viewModel, string listStarterID, string position)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID);
            eventParameters.Add("carousel position", position ?? string.Empty);

            SendAnalytics(FirebaseEvents.ListStarter_carousel, eventParameters);
        }

        internal static void SendListStarterAddItemsAnalytics(this ViewModelBase viewModel, string listStarterID, List<ProductDisplay> selectedProducts)
        {
            // A null selection or a null Product inside it affects how this line behaves. Only a
            // null list is guarded. If one entry's Product is null, this line throws.
            var upcList = selectedProducts?.Select(x => x.Product.PrimaryUPC).ToList();

            // In the joined UPC text below, string.Join writes a null PrimaryUPC as an empty slot.
            // For example, UPCs a, null and b give "a, , b".
            var eventParameters = GetBaseLSDictionary(listStarterID);
            // Example: UPCs a and b become "a, b". An empty or null list gives an empty string.
            eventParameters.Add("item UPCs", upcList != null && upcList.Count > 0 ? string.Join(", ", upcList.ToArray()) : string.Empty);
            // Example: two selected products give "item count" "2". A null list gives an empty
            // count, and its UPC text is empty too.
            eventParameters.Add("item count", selectedProducts?.Count.ToString() ?? string.Empty);

            SendAnalytics(FirebaseEvents.ListStarter_AddToList_engaged, eventParameters);
        }

        internal static void SendListStarterChangeListAnalytics(this ViewModelBase viewModel, string listStarterID, string shoppingListName)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, shoppingListName: shoppingListName);
            SendAnalytics(FirebaseEvents.ListStarter_ChangeList, eventParameters);
        }

        internal static void SendListStarterCheckedAnalytics(this ViewModelBase viewModel, string listStarterID, string productUpc, bool isChecked)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, productUpc);
            // isChecked only chooses between two events. The parameters are identical in both
            // cases.
            SendAnalytics(isChecked ? FirebaseEvents.ListStarter_item_checked : FirebaseEvents.ListStarter_item_unchecked, eventParameters);
        }

        internal static void SendListStarterItemDetailAnalytics(this ViewModelBase viewModel, string listStarterID, string productUpc)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, productUpc);
            SendAnalytics(FirebaseEvents.ListStarter_ItemDetail, eventParameters);
        }

        internal static void SendListStarterItemDetailAddCouponAnalytics(this ViewModelBase viewModel, string listStarterID, string productUpc)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, productUpc);
            // The coupon action uses the LS_ event prefix, while its neighbours use ListStarter_.
            SendAnalytics(FirebaseEvents.LS_item_detail_AddCoupon, eventParameters);
        }

        internal static void SendListStarterItemDetailAddToListAnalytics(this ViewModelBase viewModel, string listStarterID, string productUpc)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, productUpc);
            SendAnalytics(FirebaseEvents.ListStarter_ItemDetail_AddtoList_engaged, eventParameters);
        }

        internal static void SendListStarterItemDetailFavoriteAnalytics(this ViewModelBase viewModel, string listStarterID, string productUpc)
        {
            var eventParameters = GetBaseLSDictionary(listStarterID, productUpc);
            SendAnalytics(FirebaseEvents.ListStarter_ItemDetail_Favorite_engaged, eventParameters);
        }

        internal static void SendPreferencesGoPaperlessAnalytics(this ViewModelBase viewModel, bool isPaperless)
        {
            // Each toggle direction is its own event. The payload is advertising_ID plus the
            // shared identifiers.
            SendAnalytics(isPaperless ? FirebaseEvents.Preferences_paperless_on : FirebaseEvents.Preferences_paperless_off, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendPreferencesEReceiptsAnalytics(this ViewModelBase viewModel, bool isEReceipt)
        {
            SendAnalytics(isEReceipt ? FirebaseEvents.Preferences_emailreceipts_on : FirebaseEvents.Preferences_emailreceipts_off, GetOnlyAdvertisingAnalyticsDictionary());
        }

        /// <summary>
        /// Sends "all" when every preference is checked and "off" when none are. An empty list
        /// counts as all, because 0 == 0 is checked first. A null list throws. In the mixed case it
        /// compares each preference against the stored server values and sends one event per
        /// preference that changed.
        /// </summary>
        internal static async void SendPreferencesEmailAnalytics(this ViewModelBase viewModel, List<EmailPreferences> emailPreferences)
        {
            // Built before the branch. The all and off branches send it directly, while the mixed
            // branch sends copies of it.
            var dictionary = GetOnlyAdvertisingAnalyticsDictionary();
            var checkedCount = emailPreferences.Count(x => x.IsEmailPreferenceSelected);

            // Example: three preferences with two selected give checkedCount 2. That matches
            // neither 3 nor 0, so the per-preference comparison runs.
            if (checkedCount == emailPreferences.Count)
            {
                SendAnalytics(FirebaseEvents.Preferences_email_all, dictionary);
            }
            else if (checkedCount == 0)
            {
                SendAnalytics(FirebaseEvents.Preferences_email_off, dictionary);
            }
            else
            {
                // Without a customer service, mixed selections send no event at all.
                if (!TryGetService(out ICustomerService customerService) || customerService == null)
                    return;

                // Runs the lookup on the calling context. Failures propagate out of async void.
                var preferences = await customerService.GetCustomerPreference();

                // If the stored preferences are null, the comparison is against null, so any entry
                // with this name counts as changed.
                if (emailPreferences.Any(x => x.EmailPreferenceAPIDataName == "emailWeeklyAds" && x.IsEmailPreferenceSelected != preferences?.CustomerPreference?.EmailWeeklyAds))
                {
                    // Each event gets its own copy, because the central sender adds identifier
                    // keys to its dictionary on a pool task. Up to four sends sharing one
                    // dictionary would write to it at the same time.
                    SendAnalytics(FirebaseEvents.Preferences_email_weeklyad, new Dictionary<string, string>(dictionary));
                }

                // Each name is checked independently, so several changed preferences each send
                // their own event. Any stops at the first match, so several entries with one name
                // still send once.
                if (emailPreferences.Any(x => x.EmailPreferenceAPIDataName == "emailWeekendSale" && x.IsEmailPreferenceSelected != preferences?.CustomerPreference?.EmailWeekendSale))
                {
                    SendAnalytics(FirebaseEvents.Preferences_email_weekendsale, new Dictionary<string, string>(dictionary));
                }

                if (emailPreferences.Any(x => x.EmailPreferenceAPIDataName == "emailSurveys" && x.IsEmailPreferenceSelected != preferences?.CustomerPreference?.EmailSurveys))
                {
                    SendAnalytics(FirebaseEvents.Preferences_email_surveys, new Dictionary<string, string>(dictionary));
                }

                // Entries whose API name is none of these four strings count toward checkedCount
                // above but never produce an event here.
                if (emailPreferences.Any(x => x.EmailPreferenceAPIDataName == "emailBirthdays" && x.IsEmailPreferenceSelected != preferences?.CustomerPreference?.EmailBirthdays))
                {
                    SendAnalytics(FirebaseEvents.Preferences_email_birthday, new Dictionary<string, string>(dictionary));
                }
            }
        }

        internal static void SendMoreShopOnlineAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.More_ECommLink, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendMoreReceiptsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Receipts_SeeAll_engaged, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendRecipeFavoriteAnalytics(this ViewModelBase viewModel, string recipeId)
        {
            // The five recipe-id helpers go through SendSimpleRecipeAnalytics, whose key "recipe
            // ID" contains a space.
            SendSimpleRecipeAnalytics(FirebaseEvents.Recipes_Favorite_engaged, recipeId);
        }

        internal static void SendRecipeAddToListAnalytics(this ViewModelBase viewModel, string recipeId)
        {
            SendSimpleRecipeAnalytics(FirebaseEvents.recipes_AddtoList_engaged, recipeId);
        }

        internal static void SendRecipeCarouselAnalytics(this ViewModelBase viewModel, string categoryName)
        {
            var eventParameters = GetOnlyAdvertisingAnalyticsDictionary();
            // Carries the category name and advertising_ID. The recipe-id helpers send no
            // advertising_ID.
            eventParameters.Add("category", categoryName ?? string.Empty);

            SendAnalytics(FirebaseEvents.Recipes_Category, eventParameters);
        }

        internal static void SendRecipeDetailsAnalytics(this ViewModelBase viewModel, string recipeId)
        {
            SendSimpleRecipeAnalytics(FirebaseEvents.Recipes_details, recipeId);
        }

        internal static void SendRecipePrintAnalytics(this ViewModelBase viewModel, string recipeId)
        {
            SendSimpleRecipeAnalytics(FirebaseEvents.Recipes_Print, recipeId);
        }

        internal static void SendRecipeShareAnalytics(this ViewModelBase viewModel, string recipeId)
        {
            SendSimpleRecipeAnalytics(FirebaseEvents.Recipes_Share_engaged, recipeId);
        }

        internal static void SendRecipeRatingAnalytics(this ViewModelBase viewModel, string recipeId, bool isLiked)
        {
            // Uses the same "recipe ID" key as SendSimpleRecipeAnalytics, plus Like or Dislike
            // from the flag.
            var eventParameters = new Dictionary<string, string>
            {
                {
                    "recipe ID", recipeId ?? string.Empty },
                {
                    "recipe_rating", isLiked ? "Like" : "Dislike"
                }
            };

            SendAnalytics(FirebaseEvents.Recipes_Rate_engaged, eventParameters);
        }

        internal static void SendStoreSearchAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.storesearch_storenumber, GetOnlyAdvertisingAnalyticsDictionary());
        }

        internal static void SendFindStoreByLocationAnalytics(this ViewModelBase viewModel)
        {
            // StoreLocator_FindStore_UserLocation is in _firebaseEventDict, so each call carries
            // that description and the identifiers.
            SendAnalytics(FirebaseEvents.StoreLocator_FindStore_UserLocation, null);
        }

        internal static void SendFindStoreManualAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.StoreLocator_FindStore_ManualSearch, null);
        }

        internal static void SendSeeStoreDetailsDirectionsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.StoreLocator_Directions, null);
        }

        internal static void SendSeeStoreDetailsLiquorPhNumberAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.StoreLocator_LiquorPhone, null);
        }

        internal static void SendSeeStoreDetailsPharmacyPhNumberAnalytics(this ViewModelBase viewModel)
        {
            // Uses a SeeStoreDetails_ event name beside the StoreLocator_ names of the other phone
            // senders. All three phone events have descriptions.
            SendAnalytics(FirebaseEvents.SeeStoreDetails_PharmacyStorePhNumberClicked, null);
        }

        internal static void SendSeeStoreDetailsStorePhNumberAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.StoreLocator_StorePhone, null);
        }

        internal static void SendHomeWalletAnalytics(this ViewModelBase viewModel)
        {
            // Wallet_Open has no description; the map's home entry is Wallet_Home_Open. So this
            // sends null parameters and no identifiers.
            SendAnalytics(FirebaseEvents.Wallet_Open, null);
        }

        internal static void SendWalletActivateMBAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Wallet_PercentBack_Activate_engaged, null);
        }

        internal static void SendWalletDeactivateMBAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PercentBack_Wallet_Deactivate_engaged, null);
        }

        internal static void SendWalletSwitchMBAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PercentBack_Wallet_Switch_engaged, null);
        }

        internal static void SendWalletViewSavingsAnalytics(this ViewModelBase viewModel)
        {
            // Sends a WeeklyAd_ prefixed event whose description names the wallet card.
            SendAnalytics(FirebaseEvents.WeeklyAd_ViewSavings, null);
        }

        internal static void SendWeeklyAdAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_OpenAd, null);
        }

        internal static void SendWeeklyAllAdsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_SeeAll, null);
        }

        internal static void SendWeeklyAdBogoAddToListAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_BOGO_AddToList_engaged, null);
        }

        internal static void SendWeeklyAdFlyerViewAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_FlyerView_engaged, null);
        }

        internal static void SendWeeklyAdListViewAnalytics(this ViewModelBase viewModel)
        {
            // The description for this event is the single word "selected", sent under the
            // event-name key.
            SendAnalytics(FirebaseEvents.WeeklyAd_ListView_engaged, null);
        }

        internal static void SendWeeklyAdNavBogoAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_BOGO_details, null);
        }

        internal static void SendWeeklyAdNavBogoAllAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.WeeklyAd_BOGO_SeeAll, null);
        }

        internal static void SendWeeklyAdNavPfyAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PFY_AdPage_details, null);
        }

        internal static void SendWeeklyAdNavPfyAllAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PFY_AdPage_SeeAll, null);
        }

        internal static void SendWeeklyAdPfyAddToListAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PFY_AdPage_AddToList_engaged, null);
        }

        internal static void SendWeeklyAdTopNavBogosAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.AdPage_QuickLink_BOGO, null);
        }

        internal static void SendWeeklyAdTopNavClippedAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.AdPage_QuickLink_MyClipped, null);
        }

        internal static void SendWeeklyAdTopNavPfyAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.AdPage_QuickLink_PFY, null);
        }

        internal static void SendWeeklyAdWalletAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Wallet_AdPage_Open, null);
        }

        /// <summary>
        /// Not an extension method, so it can be called without a view model.
        /// </summary>
        internal static void SendSignInAnalytics(bool isSuccess)
        {
            // UserSignIn has no description. Because this dictionary is non-null, identifiers are
            // attached, blank if the services do not yet hold them.
            var eventParameters = new Dictionary<string, string>
            {
                { "Status", isSuccess ? "Success" : "Failed" }
            };

            SendAnalytics(FirebaseEvents.UserSignIn, eventParameters);
        }

        internal static void SendFirstLoginAnalytics(this ViewModelBase viewModel, string deepLinkPath)
        {
            // The deep link path goes under the key Status. SendIsFirstSessionAnalytics sends the
            // same event with no keys of its own.
            var eventParameters = new Dictionary<string, string>
            {
                { "Status", deepLinkPath ?? string.Empty }
            };

            SendAnalytics(FirebaseEvents.technical_IsFirstSession, eventParameters);
        }

        internal static void SendSignUpFirstCouponAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Enrollment_Coupon, null);
        }

        internal static void SendClippedSavingsLoadAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_LoadCoupons, null);
        }

        internal static void SendClippedSavingsLoadSslAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Clippedsavings_LoadItemsSSL, null);
        }

        internal static void SendClippedSavingsRemoveItemAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Coupons_RemovedClipped, null);
        }

        internal static void SendProfileChangeLocationAnalytics(this ViewModelBase viewModel)
        {
            // Changing store does not reload the cached store_ID. InitGlobalValues reloads only
            // while some identifier is blank.
            SendAnalytics(FirebaseEvents.StoreLocator_ChangeStore, null);
        }

        internal static void SendProfileLogoutAnalytics(this ViewModelBase viewModel)
        {
            // Nothing in this class clears the cached identifiers. Events sent after this one
            // still carry the values loaded before it.
            SendAnalytics(FirebaseEvents.Login_Logout, null);
        }

        internal static void SendProfilePointsHistoryAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.PointsHistory_PointsHistory_engaged, null);
        }

        internal static void SendProfileSaveMyInterestsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Profile_SaveInterests_engaged, null);
        }

        internal static void SendHelpCallNowAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Help_Call, null);
        }

        internal static void SendHelpOpenAnalytics(this ViewModelBase viewModel, string helpName)
        {
            // The Help_Open name is used as a parameter key here. The Send path also adds that
            // same key whenever Help_Open has a description. helpName must not be null, since a
            // null dictionary value is allowed but would be sent as is.
            var eventParameters = new Dictionary<string, string>
            {
                { FirebaseEvents.Help_Open.ToString(), helpName }
            };

            // Help_Open has no entry in _firebaseEventDict. So the central sender adds no second
            // value under this key and goes straight to the identifier step.
            SendAnalytics(FirebaseEvents.Help_Open, eventParameters);
        }

        internal static void SendNavProfileAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NavBar_More, null);
        }

        internal static void SendNavRewardsAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NavBar_ViewRewards, null);
        }

        internal static void SendNavRewardsTabAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NavBar_Rewards, null);
        }

        internal static void SendNavSmartShoppingListAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NavBar_List, null);
        }

        internal static void SendNavWeeklyAdAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.NavBar_Ad, null);
        }

        internal static void SendNavWalletOpenAdAnalytics(this ViewModelBase viewModel)
        {
            // Sends the same NavBar_Ad event as SendNavWeeklyAdAnalytics, so the two taps produce
            // identical tracked data.
            SendAnalytics(FirebaseEvents.NavBar_Ad, null);
        }

        internal static void SendCheckForAppUpdateAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.technical_CheckForUpdatesFromStore, null);
        }

        /// <summary>
        /// The version string is the key and the constant text is the value. A null version throws
        /// in the initializer.
        /// </summary>
        internal static void SendOnFlexibleUpdateAnalytics(this ViewModelBase viewModel, string version)
        {
            var eventParameters = new Dictionary<string, string>
            {
                { version, "AVAILABLE VERSION CODE" },
            };

            SendAnalytics(FirebaseEvents.OnSuccessFlexibleUpdate, eventParameters);
        }

        internal static void SendOnImmediateUpdateAnalytics(this ViewModelBase viewModel, string version)
        {
            // Same shape as the flexible-update event: the version text is the key, so a null
            // version throws in the initializer.
            var eventParameters = new Dictionary<string, string>
            {
                { version, "AVAILABLE VERSION CODE" },
            };

            SendAnalytics(FirebaseEvents.OnSuccessImmediateUpdate, eventParameters);
        }

        internal static void SendOnUpdateNotAvailableAnalytics(this ViewModelBase viewModel, string version)
        {
            // A version equal to "technical_OnSuccess" duplicates the first key, and the
            // initializer throws.
            var eventParameters = new Dictionary<string, string>
            {
                { "technical_OnSuccess", "UPDATE NOT AVAILABLE" },
                { version, "AVAILABLE VERSION CODE" },
            };

            SendAnalytics(FirebaseEvents.UPDATENOTAVAILABLE, eventParameters);
        }

        internal static void SendUserAcceptAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Profile_ATT_UserAccept, null);
        }

        internal static void SendHomePromoTilesAnalytics(this ViewModelBase viewModel, string tileId, string tileDescription)
        {
            // Unlike the four-argument HomePage_PromoTile_engaged path, this sends the tile id and
            // description under promobanner_ keys to home_promotiles, with no rank and no
            // advertising_ID.
            var eventParameters = new Dictionary<string, string>
            {
                { "promobanner_TileID", tileId ?? string.Empty },
                { "promobanner_TileDescription", tileDescription ?? string.Empty },
            };

            SendAnalytics(FirebaseEvents.home_promotiles, eventParameters);
        }

        internal static void SendInboxDetailAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Inbox_Detail_engaged, null);
        }

        internal static void SendInboxOpenAnalytics(this ViewModelBase viewModel)
        {
            SendAnalytics(FirebaseEvents.Inbox_Open, null);
        }

        internal static void SendIsFirstSessionAnalytics(this ViewModelBase viewModel)
        {
            // Passing an empty dictionary, rather than null, makes sure the shared identifiers are
            // attached even though this event has no description.
            SendAnalytics(FirebaseEvents.technical_IsFirstSession, new Dictionary<string,string>());
        }

        /// <summary>
        /// Returns false when the container has no registration for T.
        /// </summary>
        static bool TryGetService<T>(out T genService) where T : class
        {
            genService = Ioc.Default.GetService<T>();

            return genService != null;
        }

        /// <summary>
        /// Central sender for enum events. The event name sent is the enum's name. If the enum has
        /// an entry in _firebaseEventDict, that description is added under a key equal to the event
        /// name. For example, Help_Call adds {"Help_Call", "User selected help-call now"}. When
        /// parameters arrive null and there is no description, the event is tracked with null
        /// parameters, so no crc, member or store identifiers are attached.
        /// </summary>
        private static async void SendAnalytics(FirebaseEvents firebaseEvent, IDictionary<string, string> parameters)
        {
            // The parameters object is mutated on the pool thread. A caller must hand over a
            // dictionary it will not touch again, which is why SendPreferencesEmailAnalytics
            // passes copies.
            await Task.Run(() =>
            {
                var eventKey = firebaseEvent.ToString();

                // When the event is absent, TryGetValue leaves eventValue null, and the check
                // below relies on that.
                _firebaseEventDict.TryGetValue(firebaseEvent, out var eventValue);

                if (eventValue != null)
                {
                    // A null parameter set is replaced here only when there is a description to
                    // carry. Otherwise it stays null and the identifier block below is skipped.
                    parameters ??= new Dictionary<string, string>();
                    // Add throws on a duplicate key. This happens if a caller already put the
                    // event name as a key, as SendHelpOpenAnalytics does with Help_Open. Inside
                    // Task.Run the exception faults the task, and the async void caller then
                    // rethrows it with no handler.
                    parameters.Add(eventKey, eventValue);
                }

                if (parameters != null)
                {
                    // The identifiers are loaded lazily on the first send. They may still be null
                    // here, which is why each one falls back to an empty string.
                    InitGlobalValues();

                    // TryAdd keeps any value the caller already set under the same key. It also
                    // never throws on the shared identifier keys.
                    parameters.TryAdd("crc_ID", _crcNumber ?? string.Empty);
                    parameters.TryAdd("member_ID", _jalvirioMemberId ?? string.Empty);
                    parameters.TryAdd("store_ID", _customerStoreId ?? string.Empty);
                }

                // The service can be null when nothing is registered in Ioc. In that case the
                // event is silently dropped.
                AnalyticService?.TrackEvent(eventKey, parameters);
            });
        }

        /// <summary>
        /// Loads identifiers only while one of crc, member or store is blank. Once all three are
        /// set, later changes in the settings or shared services are not picked up. The advertising
        /// id is refreshed only alongside them, so it can stay null even when the other three are
        /// filled.
        /// </summary>
        private static void InitGlobalValues()
        {
            // Example: after a load that gives crc "A", member "B" and an empty store id, this
            // test stays true. Every later send then re-reads all four values until the store id
            // is non-blank. A value of only spaces also counts as blank.
            if (string.IsNullOrWhiteSpace(_crcNumber) || string.IsNullOrWhiteSpace(_jalvirioMemberId) || string.IsNullOrWhiteSpace(_customerStoreId))
            {
                // Both services must resolve, otherwise nothing is loaded and the fields keep
                // their previous values.
                if (!TryGetService(out ISharedService sharedService) || !TryGetService(out ISettingsService settingsService))
                    return;

                // These reads overwrite the cache even with null. A reload can therefore blank an
                // identifier that was set before.
                _crcNumber = settingsService?.CRCNumber;
                _jalvirioMemberId = settingsService?.JALVIRIOMemberId;
                _customerStoreId = sharedService?.CustomerStoreId;
                // The advertising id is read from GoogleAdId here and nowhere else in this class.
                _advertisingId = sharedService?.GoogleAdId;
            }
        }

        static Dictionary<string, string> GetReceiptAnalyticsDictionary(string itemCount)
        {
            var dictionary = GetOnlyAdvertisingAnalyticsDictionary();
            // itemCount is stored as given, so callers pass text such as "5", and a null stays
            // null.
            dictionary.Add("Item_Count", itemCount);

            return dictionary;
        }

        /// <summary>
        /// A fresh dictionary is built on every call, so callers may Add to it without affecting
        /// other events. The value is _advertisingId as it stands now, and it can be empty before
        /// InitGlobalValues has run.
        /// </summary>
        static Dictionary<string, string> GetOnlyAdvertisingAnalyticsDictionary()
        {
            var dictionary = new Dictionary<string, string>
            {
                {
                    "advertising_ID", _advertisingId ?? string.Empty
                }
            };

            return dictionary;
        }

        /// <summary>
        /// Returns null for a null product. Callers fall back to an empty dictionary.
        /// </summary>
        static Dictionary<string, string> GetBaseProductDictionary(Product product)
        {
            if (product == null)
                return null;

            // The key names match the inline dictionaries in SendListItemQuantityChangeAnalytics
            // and SendListProductRemovedAnalytics, so events built either way share key names.
            var dictionary = new Dictionary<string, string>
            {
                {
                    "product_WDCode", product.ProductWDCode.ToString()
                },
                {
                    "product_UPC", product.PrimaryUPC ?? string.Empty
                },
                {
                    "product_Name", product.EnrichedDescription ?? string.Empty
                },
                {
                    "product_AdHoc", product.IsAdhoc.ToString()
                }
            };

            return dictionary;
        }

        /// <summary>
        /// Returns null for a blank order id. Events built on it then carry no advertising id and
        /// no OrderID. Unless the event has a description, they also carry none of the shared
        /// identifiers.
        /// </summary>
        static Dictionary<string, string> GetBaseFlyBuyDictionary(string orderId)
        {
            // An orderId of only spaces is treated like null.
            if (string.IsNullOrWhiteSpace(orderId))
                return null;

            var dictionary = GetOnlyAdvertisingAnalyticsDictionary();
            // OrderID keeps the caller's text as given, without trimming.
            dictionary.Add("OrderID", orderId);

            return dictionary;
        }

        /// <summary>
        /// Each optional key is added only when its argument is non-null. An empty string is still
        /// added.
        /// </summary>
        static Dictionary<string, string> GetBaseLSDictionary(string listStarterID, string productUpc = null, string shoppingListName = null)
        {
            // Example: listStarterID "7", productUpc null and shoppingListName "Weekly" give
            // advertising_ID, List Starter ID "7" and shopping list name "Weekly".
            var dictionary = GetOnlyAdvertisingAnalyticsDictionary();
            if (listStarterID != null) dictionary.Add("List Starter ID", listStarterID);
            if (productUpc != null) dictionary.Add("Item UPC", productUpc);
            if (shoppingListName != null) dictionary.Add("shopping list name", shoppingListName);

            return dictionary;
        }

        static void SendSimpleRecipeAnalytics(FirebaseEvents firebaseEvent, string recipeId)
        {
            // No advertising_ID is added. None of the five recipe events that reach this helper
            // has a description, so the tracked data is the recipe ID plus the three identifiers.
            var eventParameters = new Dictionary<string, string>
            {
                {
                    "recipe ID", recipeId ?? string.Empty
                }
            };

            // The dictionary is non-null, so the central sender always attaches the shared
            // identifiers to these recipe events.
            SendAnalytics(firebaseEvent, eventParameters);
        }

        /// <summary>
        /// Maps events to a readable description, which is sent as an extra parameter keyed by the
        /// event name. Events missing from this map are sent without a description. Keys must be
        /// unique, or the static initializer throws and the type fails to load.
        /// </summary>
        internal static Dictionary<FirebaseEvents, string> _firebaseEventDict = new()
        {
            {
                FirebaseEvents.StoreLocator_FindStore_UserLocation, "Asking User to accept location permissions"
            },
            {
                FirebaseEvents.Help_FAQ_SeeAll, "user selected see all"
            },
            {
                FirebaseEvents.Help_Call, "User selected help-call now"
            },
            {
                FirebaseEvents.PointsHistory_PointsHistory_engaged, "Points History Page Clicked"
            },
            {
                FirebaseEvents.Login_Logout, "Logout Clicked"
            },
            {
                FirebaseEvents.Profile_SaveInterests_engaged, "User clicked on Save button in My Preferences"
            },
            {
                FirebaseEvents.StoreLocator_ChangeStore, "Favorite Store Change Clicked"
            },
            {
                FirebaseEvents.StoreLocator_Directions, "User clicked on Store Get Directions Button"
            },
            {
                FirebaseEvents.StoreLocator_StorePhone, "User clicked on Store PhoneNumber"
            },
            {
                FirebaseEvents.StoreLocator_LiquorPhone, "User clicked on Liquor Store PhoneNumber"
            },
            {
                FirebaseEvents.SeeStoreDetails_PharmacyStorePhNumberClicked, "User clicked on Pharmacy Store PhoneNumber"
            },
            {
                FirebaseEvents.Wallet_AdPage_Open, "Open wallet from Weekly Ad page"
            },
            {
                FirebaseEvents.Wallet_ShoppingList_Open, "User opens the wallet from List page"
            },
            {
                FirebaseEvents.Wallet_RewardsPage_Open, "User opens the wallet from new Rewards page"
            },
            {
                FirebaseEvents.Wallet_Home_Open, "User opens the wallet from Home page"
            },
            {
                FirebaseEvents.RewardsPage_MyClipped, "User taps \"My clipped savings\" from Rewards page"
            },
            {
                FirebaseEvents.WeeklyAd_ViewSavings, "User taps View savings in the wallet card"
            },
            {
                FirebaseEvents.Wallet_PercentBack_Activate_engaged, "User activates a Mystery Bonus from the wallet card"
            },
            {
                FirebaseEvents.PercentBack_Wallet_Switch_engaged, "User switches a Mystery Bonus from the wallet card"
            },
            {
                FirebaseEvents.PercentBack_Wallet_Deactivate_engaged, "User deactivates a Mystery Bonus from the wallet card"
            },
            {
                FirebaseEvents.wallet_redeemgroceries, "User taps the groceries tab in wallet card"
            },
            {
                FirebaseEvents.signup_bdayemailconfirm, "Signup birthday and email confirmed"
            },
            {
                FirebaseEvents.signup_bdayemail, "Signup birthday error"
            },
            {
                FirebaseEvents.signup_tos, "User selected terms & conditions"
            },
            {
                FirebaseEvents.PriceHold_SeeAll, "User clicks \"See all\" on Price Hold home section."
            },
            {
                FirebaseEvents.HomePage_Alert_engaged, "User taps the alert bar"
            },
            {
                FirebaseEvents.PointsHistory_home, "Points History Page Clicked"
            },
            {
                FirebaseEvents.Recipes_Home_Carousel, "User taps a recipe from the home page"
            },
            {
                FirebaseEvents.rewards_RecipesAll, "User taps See all link to recipes from the home page"
            },
            {
                FirebaseEvents.DOTW_open, "User taps the DOTW box on home."
            },
            {
                FirebaseEvents.DOTW_AddtoList_engaged, "User adds a product from the home DOTW box."
            },
            {
                FirebaseEvents.ProductSearch_Home_SearchBar_engaged, "User makes a search from the home page search bar."
            },
            {
                FirebaseEvents.ProductSearch_Home_Scanner_engaged, "User opens the home page UPC/QR scanner."
            },
            {
                FirebaseEvents.StoreLocator_Home_MyStore, "User taps the My Store drawer "
            },
            {
                FirebaseEvents.signup_verifcodeconfirm, "user entered SMS code"
            },
            {
                FirebaseEvents.signup_verifcode_diffphone, "user selected try another phone number"
            },
            {
                FirebaseEvents.NavBar_Ad, "User taps weekly ad page in Nav"
            },
            {
                FirebaseEvents.WeeklyAd_SeeAll, "User taps \"See all\" on Weekly Ad page"
            },
            {
                FirebaseEvents.WeeklyAd_OpenAd, " User taps on any ad from Weekly Ad page or \"See all\" page from Weekly Ad"
            },
            {
                FirebaseEvents.PFY_AdPage_details, "User taps on any of the PFY deals in the Weekly Ad page section to open details"
            },
            {
                FirebaseEvents.PFY_AdPage_SeeAll, "User taps \"See all\" in the PFY section on Weekly Ad."
            },
            {
                FirebaseEvents.PFY_AdPage_AddToList_engaged, "User adds a PFY deal to their shopping list, from Savings, See all, or deal details"
            },
            {
                FirebaseEvents.WeeklyAd_BOGO_AddToList_engaged, "User adds a BOGO to their shopping list, from Savings, See all, or deal details."
            },
            {
                FirebaseEvents.AdPage_QuickLink_BOGO, "User taps the BOGO block on Weekly Ad."
            },
            {
                FirebaseEvents.WeeklyAd_BOGO_details, "User taps on any of the BOGOs in the Weekly Ad page section to open details"
            },
            {
                FirebaseEvents.AdPage_QuickLink_MyClipped, "User taps the \"My clipped\" block on."
            },
            {
                FirebaseEvents.AdPage_QuickLink_PFY, "User taps the \"Picked for you\" block on"
            },
            {
                FirebaseEvents.AdPage_QuickLink_WeeklyAds, "Reward User taps the Weekly Ad block"
            },
            {
                FirebaseEvents.WeeklyAd_BOGO_SeeAll, "User taps \"See all\" in the BOGO section"
            },
            {
                FirebaseEvents.Coupons_FeaturedOffer_Clip_engaged, "User clips a Featured offer"
            },
            {
                FirebaseEvents.Coupons_RewardsPage_Category, "User taps any category in the category blocks under Coupons header on Rewards"
            },
            {
                FirebaseEvents.PercentBack_RewardsPage_Activate_engaged, "User activates points multiplier in Rewards page"
            },
            {
                FirebaseEvents.PercentBack_RewardsPage_Deactivate_engaged, "User deactivates points multiplier in Rewards page"
            },
            {
                FirebaseEvents.PercentBack_RewardsPage_Switch_engaged, "User switches points multiplier in Rewards page"
            },
            {
                FirebaseEvents.Coupons_RewardsPage_Clip_engaged, "User clips a coupon from Rewards page"
            },
            {
                FirebaseEvents.Coupons_RewardsPage_Filter, "User taps the filter button on Coupon section of Rewards page"
            },
            {
                FirebaseEvents.ProductSearch_RewardsPage_Scanner_engaged, "User taps the Scan a product or coupon button in Rewards page"
            },
            {
                FirebaseEvents.Coupons_RewardsPage_AutoLoad, "Coupons load on Rewards"
            },
            {
                FirebaseEvents.WeeklyAd_ListView_engaged, "selected"
            },
            {
                FirebaseEvents.WeeklyAd_FlyerView_engaged, "User clicked on view button available on Weekly Ad Flyers (Only New Version of Appp from June 15th)Weekly Ad Circular Page"
            },
            {
                FirebaseEvents.Clippedsavings_LoadItemsSSL, "Load clipped savings items to DB SSL"
            },
            {
                FirebaseEvents.StoreLocator_FindStore_ManualSearch, "Find store manual store clicked"
            },
            {
                FirebaseEvents.Inbox_Detail_engaged, "User taps on any push in the inbox"
            },
            {
                FirebaseEvents.Inbox_Open, "User opens the push inbox from any screen"
            },
            {
                FirebaseEvents.Coupons_RemovedClipped, "Item removed successfully"
            },
            {
                FirebaseEvents.Coupons_LoadCoupons, "Load clipped savings items"
            },
            {
                FirebaseEvents.NavBar_Home, "user clicked on home bottom tab"
            },
            {
                FirebaseEvents.NavBar_Rewards, "user clicked on Rewards bottom tab"
            },
            {
                FirebaseEvents.NavBar_List, "user clicked on smart shopping list bottom tab"
            },
            {
                FirebaseEvents.NavBar_More, "user clicked on more bottom tab"
            },
            {
                FirebaseEvents.Enrollment_Coupon, "user clipped enrollment coupon"
            },
            {
                FirebaseEvents.Profile_ATT_UserAccept, "User opted in ATT"
            },
            {
                FirebaseEvents.technical_CheckForUpdatesFromStore, "Automatic Check For Updates Started"
            },
            {
                FirebaseEvents.ShoppingList_MyClippedSavings, "User taps the \"My clipped savings\" button."
            },
            {
                FirebaseEvents.ShoppingList_Menu_Additems_engaged, "User taps the \"Add item to list\" button."
            },
            {
                FirebaseEvents.ProductSearch_ShoppingList_SearchBar, "User searches for an item in the shopping list search bar."
            },
            {
                FirebaseEvents.ProductSearch_ShoppingList_Scanner_engaged, "User taps the icon in the search bar to open the UPC scanner."
            },
            {
                FirebaseEvents.ProductSearch_BIAtab_engaged, "User taps \"Buy it again\" in search results"
            },
            {
                FirebaseEvents.ProductSearch_All_engaged, "User taps \"All products\" in search results"
            }
        };

        /// <summary>
        /// Maps home slider positions 1 to 5 to their events. Any other position sends nothing.
        /// </summary>
        private static readonly Dictionary<int, FirebaseEvents> SliderDictionary = new()
        {
            {
                1, FirebaseEvents.HomePage_slider1_engaged
            },
            {
                2, FirebaseEvents.HomePage_slider2_engaged
            },
            {
                3, FirebaseEvents.HomePage_slider3_engaged
            },
            {
                4, FirebaseEvents.HomePage_slider4_engaged
            },
            {
                5, FirebaseEvents.HomePage_slider5_engaged
            }
        };

        #endregion
    }
}
