/*
 * Connects the order-booking engine to a Magento 2 shop through its REST API. StartSession sets a
 * bearer token in _sessionId, either fetched from the admin token endpoint with login and password
 * or taken directly from _APIKey, and CreateRequest adds that token to every request. GetOrders
 * reads recent orders for each status configured for booking and adds a tracking number from each
 * order's first shipment. UpdateReceivedPaymentData moves an order to its mapped post-booking
 * status by posting a status-history comment. It looks statuses up in _orderStatuses, which
 * GetOrderStates fills, so that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel
{
  public class Magento2AutoOrderBooking : AutoOrderBookingWeb
  {
    public override string BookingSystem { get { return "Magneto 2"; } }

    /// <summary>
    /// The Authorization header is read from _sessionId when the request is built, so StartSession
    /// has to run before any API call; the token request itself is built with whatever _sessionId
    /// held before StartSession replaces it.
    /// </summary>
    protected override HttpWebRequest CreateRequest(string url)
    {
      HttpWebRequest request = base.CreateRequest(url);
      request.ContentType = "application/json";
      request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + _sessionId);

      return request;
    }

    /// <summary>
    /// Every API method calls this first, so with login and password each call fetches a new admin
    /// token instead of reusing the previous one.
    /// </summary>
    protected override void StartSession()
    {
      if (string.IsNullOrEmpty(_APIKey))
      {
        JObject login = new JObject(
                   new JProperty("username", _login),
                   new JProperty("password", _password)
               );

        string request = DoPOST(
            _APIUrl.TrimEnd('/') + "/index.php/rest/V1/integration/admin/token",
            login.ToString());

        // Magento returns the token as a JSON string literal, so the surrounding quotes are
        // stripped: a body of "abc123" in quotes becomes abc123.
        _sessionId = request.TrimStart('\"').TrimEnd('\"');
      }
      else
      {
        _sessionId = _APIKey;
      }
    }

    protected override string ParseResponseBody(string responseBody)
    {
      // This is a plain substring test, so a body is rejected if it contains the quoted word
      // errors anywhere, not only as a top-level key.
      if (responseBody.Contains("\"errors\""))
        throw new System.FormatException("Serwer API zwrócił komunikat błędu.");
      return responseBody;
    }

    /// <summary>
    /// Returns true as soon as the store-views GET completes without throwing; the response body is
    /// not inspected. An empty token returns false without sending any request.
    /// </summary>
    public override bool TestConnectivity()
    {
      StartSession();

      if (!(string.IsNullOrEmpty(_sessionId)))
      {
        var response = DoGET(_APIUrl.TrimEnd('/') + "/index.php/rest/V1/store/storeViews");
        return true;
      }
      return false;
    }

    /// <summary>
    /// The status list is fixed and built only on the first call, then reused from _orderStatuses.
    /// Every entry has IsPaid set to false.
    /// </summary>
    public override List<Section> GetOrderStates()
    {
      if (_orderStatuses.Count == 0)
      {
        _orderStatuses.Add(new Section { Id = "pending", Caption = "Oczekujące", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "pending_payment", Caption = "Oczekiwanie na płatność", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "complete", Caption = "Kompletne", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "closed", Caption = "Zamknięte", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "canceled", Caption = "Anulowane", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "pending_wire_transfer", Caption = "Oczekiwanie na przelew", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "paid_dalrira", Caption = "Płatność zaakceptowana (automatycznie)", IsPaid = false });
        _orderStatuses.Add(new Section { Id = "sent_cashondelivery", Caption = "Wysłano (pobranie)", IsPaid = false });
      }
      return _orderStatuses;
    }

    /// <summary>
    /// Magento ANDs separate filter groups, so this matches orders created after midnight of the
    /// day BookingPeriodInDays days before today that also have exactly this status. With a period
    /// of 7, the cutoff is the date seven days back followed by 00:00:00.
    /// </summary>
    private string JGetOrders(string statusId)
    {
      StartSession();
      return DoGET(_APIUrl.TrimEnd('/') + "/index.php/rest/V1/orders" +
          "?searchCriteria[filter_groups][0][filters][0][field]=created_at" +
          "&searchCriteria[filter_groups][0][filters][0][value]=" + DateTime.Today.AddDays(-BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 00:00:00" +
          "&searchCriteria[filter_groups][0][filters][0][condition_type]=gt" +
          "&searchCriteria[filter_groups][1][filters][1][field]=status" +
          "&searchCriteria[filter_groups][1][filters][1][value]=" + statusId +
          "&searchCriteria[filter_groups][1][filters][1][condition_type]=eq");
    }

    private string JGetShippments(int orderId)
    {
      StartSession();
      return DoGET(_APIUrl.TrimEnd('/') + "/index.php/rest/V1/shipments" +
          "?searchCriteria[filter_groups][0][filters][0][field]=order_id" +
          string.Format("&searchCriteria[filter_groups][0][filters][0][value]={0}", orderId) +
          "&searchCriteria[filter_groups][0][filters][0][condition_type]=eq");
    }

    /// <summary>
    /// Statuses to read come from the mappings flagged BookTransactionInSection. The method sends
    /// one orders request per status plus one shipments request per order. If no status is flagged,
    /// it shows a message and returns an empty list.
    /// </summary>
    public override List<Order> GetOrders()
    {
      List<Order> result = new List<Order>();

      var bookingFromStatuses = BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
      if (bookingFromStatuses.Length == 0)
      {
        Logger.MsgBox("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
        return result;
      }

      // The return value is ignored; the call fills _orderStatuses so that
      // UpdateReceivedPaymentData can later resolve the mapped statuses.
      GetOrderStates();
      foreach (var statusId in bookingFromStatuses)
      {
        Logger.LogMsg("Pobieranie zamówień... " + statusId + "/.../...", false);
        string json = JGetOrders(statusId);

        try
        {
          // If items is missing or is not an array, the cast or Count throws. The outer catch
          // turns that into an exception that carries the raw JSON.
          JArray items = (JArray)(JObject.Parse(json))["items"];
          Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}/...", statusId, items.Count), false);

          // Any failure while reading one order is rethrown, and the outer handler wraps it again,
          // so a single malformed order aborts the whole fetch rather than being skipped.
          foreach (JObject order in items)
          {
            try
            {
              int orderId = order["entity_id"].Value<int>();
              string customerName = order["billing_address"]["firstname"].Value<string>() + " " + order["billing_address"]["lastname"].Value<string>();
              string customerCompany = "";
              // The company field is optional in the billing address, so its absence leaves an
              // empty string.
              if (order["billing_address"]["company"] != null)
              {
                customerCompany = order["billing_address"]["company"].Value<string>();
              }
              string orderState = order["status"].Value<string>();
              string deliveryNumber = "";

              // Only the first shipment and its first track are used; with no shipment or no
              // track, DeliveryNumber stays empty.
              var jShippment = (JObject.Parse(JGetShippments(orderId))["items"]) as JArray;
              if (jShippment != null && jShippment.Count > 0)
              {
                var jTrack = jShippment[0]["tracks"] as JArray;
                if (jTrack != null && jTrack.Count > 0)
                {
                  deliveryNumber = jTrack[0]["track_number"].Value<string>();

                }
              }

              // PayOnDelivery is a case-insensitive substring match: with PayOnDeliveryOrderStatus
              // set to cashondelivery, a status of sent_cashondelivery yields true. An empty
              // setting always yields false. OrderValue is taken from base_grand_total.
              var o = new Order
              {
                Id = orderId.ToString(),
                CreateDate = order["created_at"].Value<DateTime>(),
                OrderNumber = order["increment_id"].Value<string>(),
                OrderStatus = orderState,
                OrderComment = "",
                PayOnDelivery = (!string.IsNullOrEmpty(BookingRules.PayOnDeliveryOrderStatus) && orderState.ToLower().Contains(BookingRules.PayOnDeliveryOrderStatus.ToLower())),
                DeliveryNumber = deliveryNumber,
                OrderItem = "Zamówienie nr " + order["increment_id"].Value<string>(),
                OrderValue = order["base_grand_total"].Value<decimal>(),
                Customer = customerName,
                CustomerEmail = order["billing_address"]["email"].Value<string>(),
                CustomerLastname = order["billing_address"]["lastname"].Value<string>(),
                CustomerCompany = customerCompany
              };

              result.Add(o);

            }
            catch (Exception e)
            {
              throw new Exception("Błąd podczas analizy zamówienia:\r\n" + e.Message + "\r\nDane:\r\n" + json);
            }
          }

          Logger.LogMsg(string.Format("Pobieranie zamówień... {0}/{1}/{2}", statusId, items.Count, result.Count), false);
        }
        catch (Exception e)
        {
          throw new Exception("Błąd podczas odczytu zamówień:\r\n" + e.Message + "\r\nDane:\r\n" + json);
        }
      }
      return result;
    }

    /// <summary>
    /// Posts a status-history entry whose status field sets the order's new status, with a comment
    /// built by GetBookedOrderExternalNote. The customer is not notified and the entry is not shown
    /// on the storefront. Success means the response body is exactly true.
    /// </summary>
    private bool JUpdateOrderStatusWithComment(IOrder order, ITransaction.ITransaction transaction, string statusId)
    {
      StartSession();
      JObject request = new JObject(
          new JProperty("statusHistory", new JObject(
              new JProperty("comment", GetBookedOrderExternalNote(order, transaction)),
              new JProperty("createdAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
              new JProperty("entityId", 0),
              new JProperty("entityName", JValue.CreateNull()),
              new JProperty("isCustomerNotified", 0),
              new JProperty("isVisibleOnFront", 0),
              new JProperty("parentId", 0),
              new JProperty("status", statusId),
              new JProperty("extensionAttributes", new JObject())
          ))
      );
      var response = DoPOST(_APIUrl.TrimEnd('/') + "/index.php/rest/V1/orders/" + order.Id + "/comments", request.ToString());
      if (response == "true")
        return true;

      return false;
    }

    public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
    {
      // Single throws unless exactly one mapping has the order's current status as its
      // before-booking section, so a duplicate or missing mapping stops the update.
      var mapping = BookingRules.BookingSectionMappings.Where(s => s.SectionBeforeBooking == order.OrderStatus).Single();

      Section fromStatus = _orderStatuses.Where(os => os.Id == mapping.SectionBeforeBooking).FirstOrDefault();
      Section toStatus = _orderStatuses.Where(os => os.Id == mapping.SectionAfterBooking).FirstOrDefault();

      // Both lookups come back null if _orderStatuses was never filled or a mapping names a status
      // outside the fixed list. That case is reported as missing mapped sections.
      if (fromStatus == null || toStatus == null)
      {
        throw new Exception(string.Format("Brak informacji o zmapowanych sekcjach w {0}.", BookingSystem));
      }

      return JUpdateOrderStatusWithComment(order, transaction, toStatus.Id);
    }

    public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
    {

    }
    public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
    {

    }
  }
}
